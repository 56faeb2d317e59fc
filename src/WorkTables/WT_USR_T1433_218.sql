-- WT_USR_T1433_218 记录拒绝换货（ChangeGoodsBll.UpdataShopData(拒绝换货) ← FrmRefuseReturnB.TianMaoExChange，天猫 RefuseExchange 成功之后）
-- 参数：是否拒绝成功（拒绝成功）、wfpuser。
-- 上传：upload1 = 天猫换货接口的结果（操作结果, 错误描述, 原始返回结果）+ 问题单号。
-- 操作结果 成功 的问题单：退货状态 已拒绝退货、记下 是否拒绝成功、单据状态 处理中、线上状态 卖家拒绝退款（日志由 FrmRefuseReturnB 记）。
-- 结果：T1 提示（成功 | 失败）
UPDATE 问题单
SET 退货状态 = '已拒绝退货', 是否拒绝成功 = @是否拒绝成功, 拒绝失败原因 = '', 单据状态 = '处理中', 线上状态 = '卖家拒绝退款',
    修改时间 = datetime('now', 'localtime')
FROM upload1 u
WHERE 问题单.问题单编号 = u.问题单号 AND u.操作结果 = '成功';

SELECT CASE WHEN changes() > 0 THEN '成功' ELSE '失败' END AS 提示;
