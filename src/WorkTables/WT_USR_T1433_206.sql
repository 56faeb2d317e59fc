-- WT_USR_T1433_206 记录同意退货（AgreeReturnGoodsBll.AgreeReturnGoods ← MainSerchView.barAgreeToReturn_ItemClick）
-- 参数：问题单号、卖家退货地址、退货地址编号、是否成功（成功|失败：平台接口的结果，手工创建为 成功）、失败原因、wfpuser。
-- 成功且可同意退货（同 Common.CheckButtonEnable 的 barAgreeToReturn）：退货状态 已同意退货、是否同意退货 是、单据状态 处理中，
--   记下退货地址；线上下载的 线上状态 改为 等待买家退货。
-- 手工创建的写操作日志（线上的由 SellerAddress 记下接口结果）。
-- 结果：T1 msg
CREATE TEMP TABLE 结果 AS
SELECT CASE WHEN @是否成功 <> '成功' THEN '同意退货失败：' || IFNULL(NULLIF(@失败原因, ''), '平台接口调用失败')
            WHEN q.问题单编号 IS NULL THEN '同意退货失败：问题单不存在'
            WHEN q.单据状态 NOT IN ('未处理', '处理中') OR q.退货状态 <> '待处理' OR q.退款状态 <> '待处理'
                THEN '同意退货失败：问题单已处理，不能同意退货'
            ELSE '同意退货成功' END AS msg, q.单据来源
FROM (SELECT 1) LEFT JOIN 问题单 q ON q.问题单编号 = @问题单号;

UPDATE 问题单
SET 退货状态 = '已同意退货', 是否同意退货 = '是', 单据状态 = '处理中', 卖家退货地址 = @卖家退货地址, 退货地址编号 = @退货地址编号,
    线上状态 = CASE WHEN 单据来源 = '线上下载' THEN '等待买家退货' ELSE 线上状态 END, 修改时间 = datetime('now', 'localtime')
WHERE 问题单编号 = @问题单号 AND (SELECT msg FROM 结果) = '同意退货成功';

INSERT INTO 操作日志 (问题单编号, 操作类型, 操作内容, 是否成功, 描述, 操作人)
SELECT @问题单号, '同意退货', msg, CASE WHEN msg = '同意退货成功' THEN '成功' ELSE '失败' END, msg, @wfpuser
FROM 结果 WHERE 单据来源 = '手工创建';

SELECT msg FROM 结果;
