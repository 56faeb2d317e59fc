-- WT_USR_T1433_210_02 保存天猫退款审核的结果（AgreeRefundBll.TianmaoBatchRefund，异步）
-- 参数：更新审核状态（更新审核状态）、wfpuser。上传：upload1 = WT_USR_T1433_210_01 T2（审核状态、审核失败原因 已按审核结果改写）。
-- 结果：无（调用方不读）
UPDATE 问题单 SET 审核状态 = u.审核状态, 审核失败原因 = u.审核失败原因, 修改时间 = datetime('now', 'localtime')
FROM upload1 u
WHERE 问题单.问题单编号 = u.问题单号 AND @更新审核状态 = '更新审核状态';
