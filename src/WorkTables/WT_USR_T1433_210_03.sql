-- WT_USR_T1433_210_03 记下获取短信验证码失败（AgreeRefundBll.RequestMsgAnalysis，异步；接口结果已由 AddLogs 记入日志）
-- 参数：获取短信验证码失败写入日志、wfpuser。上传：upload1 = WT_USR_T1433_210_01 T2（失败的行 同意退款状态 = 获取验证码失败，带 同意退款失败原因）。
-- 结果：无（调用方不读）
UPDATE 问题单 SET 同意退款状态 = '获取验证码失败', 同意退款失败原因 = u.同意退款失败原因, 修改时间 = datetime('now', 'localtime')
FROM upload1 u
WHERE 问题单.问题单编号 = u.问题单号 AND u.同意退款状态 = '获取验证码失败';
