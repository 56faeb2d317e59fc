-- WT_USR_T1433_216 拒绝收货（天猫换货；ChangeGoodsBll.GetShopData / UpdataShopData 拒绝收货）
-- 查询（FrmRefuse 构造，拒绝收货、天猫换货的拒绝退货）：参数 问题单号、拒绝收货查询、wfpuser。
--   结果：T1 售后单信息一行（退款编号 = 外部平台售后单号，店铺与接口凭证；主帐号 由客户端填写）；
--         不是天猫线上换货单时 T1 为 msg。
-- 记录（FrmRefuseGoods，天猫 RefuseReturnGoods 成功之后）：参数 是否拒绝成功（拒绝成功）、拒绝说明、问题单号、wfpuser；
--   上传 upload1 = 接口结果。已同意换货且未收货的问题单：退货状态 已拒绝收货，记下 是否拒绝成功、拒绝说明（日志由客户端记）。
--   结果：T1 msg（含“成功”为成功）。
CREATE TEMP TABLE 原因 AS
SELECT CASE WHEN q.问题单编号 IS NULL THEN '问题单不存在'
            WHEN q.平台类型 <> '天猫' OR q.售后类型 <> '换货' OR q.单据来源 <> '线上下载' THEN '只有天猫线上换货单可以在平台上拒绝'
            WHEN q.单据状态 NOT IN ('未处理', '处理中') THEN '单据状态为' || q.单据状态 || '，不能拒绝'
            WHEN @拒绝收货查询 IS NULL AND (q.是否同意退货 <> '是' OR q.退货状态 <> '已同意退货')
                THEN '退货状态为' || q.退货状态 || '，不能拒绝收货' END AS msg
FROM (SELECT 1) LEFT JOIN 问题单 q ON q.问题单编号 = @问题单号;

UPDATE 问题单 SET 退货状态 = '已拒绝收货', 是否拒绝成功 = @是否拒绝成功, 拒绝说明 = @拒绝说明, 修改时间 = datetime('now', 'localtime')
WHERE 问题单编号 = @问题单号 AND @拒绝收货查询 IS NULL AND @是否拒绝成功 = '拒绝成功' AND (SELECT msg FROM 原因) IS NULL;

CREATE TEMP TABLE 售后单信息 AS
SELECT q.问题单编号 AS 问题单号, q.外部平台售后单号, q.外部平台售后单号 AS 退款编号, q.平台类型, q.店铺编号,
       s.店铺名称, s.账号, s.AppKey, s.AppSecret, s.SessionKey, '' AS 主帐号
FROM 问题单 q LEFT JOIN 店铺 s ON s.店铺编号 = q.店铺编号
WHERE q.问题单编号 = @问题单号;

SELECT CASE WHEN (SELECT msg FROM 原因) IS NOT NULL THEN 'SELECT msg FROM 原因'
            WHEN @拒绝收货查询 IS NOT NULL THEN 'SELECT * FROM 售后单信息'
            ELSE 'SELECT ''拒绝收货成功'' AS msg' END AS EXEC;
