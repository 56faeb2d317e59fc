-- WT_USR_T1433_214 记录同意换货（AgreeRefundBll.AgreeChange ← SellerAddress，天猫 ExchangeService.AgreeExchange 成功之后）
-- 参数：wfpuser。上传：upload1 一行 = WT_USR_T1433_205 T2 的接口信息 + 平台类型、卖家退货地址、卖家收货地址编号、主帐号、
--       邮费承担方（1 买家 | 0 卖家）、问题单号。
-- 退货状态 待处理 的问题单：退货状态 已同意退货、是否同意退货 是、单据状态 处理中，记下退货地址与邮费承担方，
--   线上状态 等待买家退货（日志由 SellerAddress 记）。
-- 结果：T1 提示（含“成功”为成功）
UPDATE 问题单
SET 退货状态 = '已同意退货', 是否同意退货 = '是', 单据状态 = '处理中', 卖家退货地址 = u.卖家退货地址, 退货地址编号 = u.卖家收货地址编号,
    邮费承担方 = u.邮费承担方, 线上状态 = '等待买家退货', 修改时间 = datetime('now', 'localtime')
FROM upload1 u
WHERE 问题单.问题单编号 = u.问题单号 AND 问题单.退货状态 = '待处理';

SELECT CASE WHEN changes() > 0 THEN '同意换货成功' ELSE '同意换货失败：问题单已处理' END AS 提示;
