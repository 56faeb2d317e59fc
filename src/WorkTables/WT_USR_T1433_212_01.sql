-- WT_USR_T1433_212_01 拒绝退款 / 拒绝退货的接口信息（RefuseRefundBll.QueryRefuseRefund ← FrmRefuseRefundB、FrmRefuseReturnB 的 Init）
-- 参数：问题单号、拒绝退款查询（拒绝退款查询 | 拒绝退货查询）、图片名称、wfpuser。
-- 可拒绝（同 Common.CheckButtonEnable）：单据状态 未处理/处理中；拒绝退款要 退款状态 待处理，拒绝退货要 退货状态 待处理/已同意退货。
-- 结果：T1 接口信息一行（退款编号 = 外部平台售后单号，店铺与接口凭证，拒绝退款原因编号 = 字典 拒绝原因 的“其他”；
--       主帐号、拒绝退款说明 由客户端填写，拒绝退货时客户端把 拒绝退款原因编号 改名为 拒绝退货原因编号）；不能拒绝时 T1 只有 msg。
CREATE TEMP TABLE 原因 AS
SELECT CASE WHEN q.问题单编号 IS NULL THEN '问题单不存在'
            WHEN q.单据状态 NOT IN ('未处理', '处理中') THEN '单据状态为' || q.单据状态 || '，不能' || 操作
            WHEN 操作 = '拒绝退货' AND q.退货状态 NOT IN ('待处理', '已同意退货') THEN '退货状态为' || q.退货状态 || '，不能拒绝退货'
            WHEN 操作 = '拒绝退款' AND q.退款状态 <> '待处理' THEN '退款状态为' || q.退款状态 || '，不能拒绝退款' END AS msg
FROM (SELECT CASE @拒绝退款查询 WHEN '拒绝退货查询' THEN '拒绝退货' ELSE '拒绝退款' END AS 操作)
LEFT JOIN 问题单 q ON q.问题单编号 = @问题单号;

CREATE TEMP TABLE 接口信息 AS
SELECT q.外部平台售后单号 AS 退款编号, q.问题单编号, q.退款版本号, q.平台类型, q.店铺编号, s.账号, s.AppKey, s.AppSecret, s.SessionKey,
       (SELECT value FROM 字典 WHERE 类别 = '拒绝原因' AND name = '其他') AS 拒绝退款原因编号, '' AS 拒绝退款说明, '' AS 主帐号
FROM 问题单 q LEFT JOIN 店铺 s ON s.店铺编号 = q.店铺编号
WHERE q.问题单编号 = @问题单号;

SELECT CASE WHEN msg IS NULL THEN 'SELECT * FROM 接口信息' ELSE 'SELECT msg FROM 原因' END AS EXEC FROM 原因;
