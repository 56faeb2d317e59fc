-- WT_USR_T1433_66_01 天猫换货接口的售后单信息
-- 同意换货（AgreeRefundBll.OnlineBatchExchange ← FrmBatchExchanged）：参数 同意退款查询、问题单号、拒绝换货查询、wfpuser；
--   上传 upload1 = WT_USR_T1433_66 的一行。问题单须 退货状态 待处理。
-- 同意收货（ChangeGoodsBll.GetShopData ← FrmReturnGoods、BlankRelatedQuestion）：参数 问题单号（空白单另有 空白单单号）、wfpuser；
--   上传 upload1 一行（问题单号、外部平台售后单号，空白单为 WT_USR_T1437_017 T1 的一行）。问题单须已同意退货。
-- 问题单按 upload1 的 外部平台售后单号 找（空白单的 问题单号 参数只是第一个问题单）。
-- 结果：T1 售后单信息一行（退款编号，店铺与接口凭证，地址编号 = 问题单的退货地址编号，否则店铺的第一个退货地址；
--       主帐号 由客户端填写）；不能办理时 T1 只有 msg。
CREATE TEMP TABLE 售后单信息 AS
SELECT q.问题单编号 AS 问题单号, q.外部平台售后单号, q.外部平台售后单号 AS 退款编号, q.平台类型, q.店铺编号,
       s.店铺名称, s.账号, s.AppKey, s.AppSecret, s.SessionKey, '' AS 主帐号,
       IFNULL(NULLIF(q.退货地址编号, ''), (SELECT MIN(退货地址编号) FROM 卖家退货地址 WHERE 店铺编号 = q.店铺编号)) AS 地址编号,
       IFNULL(q.平台类型 = '天猫' AND q.售后类型 = '换货' AND q.单据来源 = '线上下载', 0) AS 天猫换货, q.单据状态, q.退货状态, q.是否同意退货
FROM 问题单 q LEFT JOIN 店铺 s ON s.店铺编号 = q.店铺编号
WHERE q.外部平台售后单号 = (SELECT 外部平台售后单号 FROM upload1 LIMIT 1) AND q.外部平台售后单号 <> '';

CREATE TEMP TABLE 原因 AS
SELECT CASE WHEN i.问题单号 IS NULL THEN '没有平台售后单号为' || IFNULL((SELECT 外部平台售后单号 FROM upload1 LIMIT 1), '') || '的问题单'
            WHEN NOT i.天猫换货 THEN '问题单' || i.问题单号 || '不是天猫线上换货单'
            WHEN i.单据状态 NOT IN ('未处理', '处理中') THEN '问题单' || i.问题单号 || '单据状态为' || i.单据状态
            WHEN @同意退款查询 IS NOT NULL AND i.退货状态 <> '待处理' THEN '问题单' || i.问题单号 || '已处理，不能同意换货'
            WHEN @同意退款查询 IS NULL AND i.是否同意退货 <> '是' THEN '问题单' || i.问题单号 || '尚未同意换货，不能收货' END AS msg
FROM (SELECT 1) LEFT JOIN 售后单信息 i;

SELECT CASE WHEN (SELECT msg FROM 原因) IS NULL
            THEN 'SELECT 问题单号, 外部平台售后单号, 退款编号, 平台类型, 店铺编号, 店铺名称, 账号, AppKey, AppSecret, SessionKey, 主帐号, 地址编号 FROM 售后单信息'
            ELSE 'SELECT msg FROM 原因' END AS EXEC;
