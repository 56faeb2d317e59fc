-- WT_USR_T1433_66_02 保存天猫换货的审核状态（AgreeRefundBll.TmallBatchExchange，异步）
-- 参数：更新审核状态、wfpuser。上传：upload1 问题单列表（退款编号 = 外部平台售后单号、审核状态、审核失败原因）。
-- 结果：T1 msg（客户端不读）。
UPDATE 问题单 SET 审核状态 = u.审核状态, 审核失败原因 = u.审核失败原因, 修改时间 = datetime('now', 'localtime')
FROM upload1 u WHERE 问题单.外部平台售后单号 = u.退款编号 AND @更新审核状态 IS NOT NULL;

SELECT '成功' AS msg;
