-- WT_USR_T1433_210_01 线上同意退款的平台信息与退款（AgreeRefundBll.OnlineBatchRefund ← MainSerchView.barAgreeToRefund_ItemClick）
-- 参数：同意退款查询（查询）、wfpuser。上传：upload1 所选问题单（问题单号, 同意退款状态, 审核状态, 审核失败原因, 同意退款失败原因,
--       退款版本号, 退款编号）。
-- 可同意退款：问题单存在，单据状态 未处理/处理中，退款状态 待处理。
-- 结果：T1 平台信息，每个退款一行（退款编号，平台类型，店铺与接口凭证；主帐号 由客户端填写）；
--       T2 退款（问题单号, 退款编号, 外部售后单号, 退款金额（分）, 退款版本号, 审核状态, 审核失败原因, 同意退款状态, 同意退款失败原因）；
--       不能同意退款时只有 T1 msg。
CREATE TEMP TABLE 原因 AS
SELECT u.问题单号 || CASE WHEN q.问题单编号 IS NULL THEN '不存在'
                         WHEN q.单据状态 NOT IN ('未处理', '处理中') THEN '单据状态为' || q.单据状态 || '，不能同意退款'
                         WHEN q.退款状态 <> '待处理' THEN '退款状态为' || q.退款状态 || '，不能同意退款' END AS msg
FROM upload1 u LEFT JOIN 问题单 q ON q.问题单编号 = u.问题单号;

CREATE TEMP TABLE 平台信息 AS
SELECT q.外部平台售后单号 AS 退款编号, q.平台类型, q.店铺编号, s.账号, s.AppKey, s.AppSecret, s.SessionKey, '' AS 主帐号
FROM upload1 u JOIN 问题单 q ON q.问题单编号 = u.问题单号 LEFT JOIN 店铺 s ON s.店铺编号 = q.店铺编号
ORDER BY u.rowid;

CREATE TEMP TABLE 退款 AS
SELECT q.问题单编号 AS 问题单号, q.外部平台售后单号 AS 退款编号, q.外部平台售后单号 AS 外部售后单号,
       CAST(ROUND(q.退款总金额 * 100) AS INTEGER) AS 退款金额, q.退款版本号, q.审核状态, IFNULL(q.审核失败原因, '') AS 审核失败原因,
       q.同意退款状态, IFNULL(q.同意退款失败原因, '') AS 同意退款失败原因
FROM upload1 u JOIN 问题单 q ON q.问题单编号 = u.问题单号
ORDER BY u.rowid;

SELECT CASE WHEN EXISTS (SELECT 1 FROM 原因 WHERE msg IS NOT NULL) THEN 'SELECT group_concat(msg, ''；'') AS msg FROM 原因'
            ELSE 'SELECT * FROM 平台信息; SELECT * FROM 退款' END AS EXEC;
