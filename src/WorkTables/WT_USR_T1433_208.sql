-- WT_USR_T1433_208 记录拒绝退货（RefuseReturnBll.RefuseReturn ← MainSerchView.barRefuseToReturn_ItemClick）
-- 参数：是否拒绝成功（拒绝成功 | 拒绝失败：平台接口的结果）、拒绝失败原因、拒绝说明、问题单号、图片名称、wfpuser。
-- 拒绝成功且可拒绝退货（单据状态 未处理/处理中，退货状态 待处理/已同意退货）：退货状态 已拒绝退货、单据状态 处理中，记下拒绝说明；
--   线上下载的 线上状态 改为 卖家拒绝退款。拒绝失败：只记下 是否拒绝成功 与 拒绝失败原因。
-- 日志由 FrmRefuseReturnB 记下接口结果（手工创建的不能拒绝退货：MainSerchView.SetButtonEnable）。
-- 结果：T1 msg（含“成功”为成功）
CREATE TEMP TABLE 结果 AS
SELECT CASE WHEN @是否拒绝成功 <> '拒绝成功' THEN '拒绝退货失败：' || IFNULL(NULLIF(@拒绝失败原因, ''), '平台接口调用失败')
            WHEN q.问题单编号 IS NULL THEN '拒绝退货失败：问题单不存在'
            WHEN q.单据状态 NOT IN ('未处理', '处理中') OR q.退货状态 NOT IN ('待处理', '已同意退货')
                THEN '拒绝退货失败：问题单已处理，不能拒绝退货'
            ELSE '拒绝退货成功' END AS msg
FROM (SELECT 1) LEFT JOIN 问题单 q ON q.问题单编号 = @问题单号;

UPDATE 问题单 SET 是否拒绝成功 = '拒绝失败', 拒绝失败原因 = @拒绝失败原因, 修改时间 = datetime('now', 'localtime')
WHERE 问题单编号 = @问题单号 AND @是否拒绝成功 <> '拒绝成功';

UPDATE 问题单
SET 退货状态 = '已拒绝退货', 单据状态 = '处理中', 拒绝说明 = @拒绝说明, 是否拒绝成功 = '拒绝成功', 拒绝失败原因 = '',
    线上状态 = CASE WHEN 单据来源 = '线上下载' THEN '卖家拒绝退款' ELSE 线上状态 END, 修改时间 = datetime('now', 'localtime')
WHERE 问题单编号 = @问题单号 AND (SELECT msg FROM 结果) = '拒绝退货成功';

SELECT msg FROM 结果;
