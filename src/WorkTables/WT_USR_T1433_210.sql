-- WT_USR_T1433_210 记录同意退款（AgreeRefundBll.AgreeRefund(DataSet) ← MainSerchView.barAgreeToRefund_ItemClick）
-- 参数：wfpuser。上传：upload1，三种之一：
--   手工创建：所选问题单（问题单号, 同意退款状态 = 同意退款, 审核状态, 审核失败原因, 同意退款失败原因, 退款版本号, 退款编号）；
--   线上淘宝/天猫：WT_USR_T1433_210_01 T2（同意退款状态、同意退款失败原因、审核状态、审核失败原因 已按平台结果改写）；
--   线上有赞：平台同意退款接口的结果（退款单号, 是否成功, 描述, 英文描述），按 外部平台售后单号 = 退款单号 找问题单。
-- 同意了的（同意退款状态 同意退款 或 是否成功 成功）且可同意退款（单据状态 未处理/处理中，退款状态 待处理）：
--   退款状态 已同意退款、同意退款状态 同意退款；仅退款或已收货的 单据状态 已完成，否则 处理中；线上下载的 线上状态 退款成功。
--   其余的记下失败原因。手工创建的写操作日志（线上的由 AgreeRefundBll 记下接口结果）。
-- 结果：T1 msg（含“成功”为成功）
CREATE TEMP TABLE 退款 AS
SELECT q.问题单编号, q.单据来源, u.审核状态, u.审核失败原因,
       CASE WHEN u.同意退款状态 = '同意退款' OR u.是否成功 = '成功' THEN 1 ELSE 0 END AS 同意,
       CASE WHEN q.单据状态 IN ('未处理', '处理中') AND q.退款状态 = '待处理' THEN 1 ELSE 0 END AS 可同意,
       COALESCE(NULLIF(u.同意退款失败原因, ''), NULLIF(u.描述, ''), NULLIF(u.英文描述, ''), '平台接口调用失败') AS 失败原因
FROM (SELECT 问题单号, 退款单号, 同意退款状态, 同意退款失败原因, 审核状态, 审核失败原因, 是否成功, 描述, 英文描述
      FROM upload1 NATURAL LEFT JOIN   -- 上传表没有的列为 NULL
           (SELECT NULL AS 问题单号, NULL AS 退款单号, NULL AS 同意退款状态, NULL AS 同意退款失败原因, NULL AS 审核状态,
                   NULL AS 审核失败原因, NULL AS 是否成功, NULL AS 描述, NULL AS 英文描述)) u
JOIN 问题单 q ON q.问题单编号 = u.问题单号 OR u.问题单号 IS NULL AND q.外部平台售后单号 = u.退款单号;
UPDATE 退款 SET 失败原因 = '问题单已处理，不能同意退款' WHERE 同意 = 1 AND 可同意 = 0;

UPDATE 问题单
SET 退款状态 = '已同意退款', 同意退款状态 = '同意退款', 同意退款失败原因 = '', 审核状态 = IFNULL(r.审核状态, 问题单.审核状态),
    单据状态 = CASE WHEN 问题单.售后类型 = '仅退款' OR 问题单.退货状态 = '已收货' THEN '已完成' ELSE '处理中' END,
    线上状态 = CASE WHEN 问题单.单据来源 = '线上下载' THEN '退款成功' ELSE 问题单.线上状态 END, 修改时间 = datetime('now', 'localtime')
FROM 退款 r
WHERE 问题单.问题单编号 = r.问题单编号 AND r.同意 = 1 AND r.可同意 = 1;

UPDATE 问题单
SET 同意退款失败原因 = r.失败原因, 审核状态 = IFNULL(r.审核状态, 问题单.审核状态), 审核失败原因 = IFNULL(r.审核失败原因, 问题单.审核失败原因),
    修改时间 = datetime('now', 'localtime')
FROM 退款 r
WHERE 问题单.问题单编号 = r.问题单编号 AND NOT (r.同意 = 1 AND r.可同意 = 1);

CREATE TEMP TABLE 结果 AS
SELECT CASE WHEN COUNT(*) > 0 AND SUM(同意 * 可同意) = COUNT(*) THEN '同意退款成功'
            WHEN SUM(同意 * 可同意) > 0 THEN '同意退款成功' || SUM(同意 * 可同意) || '条，失败' || (COUNT(*) - SUM(同意 * 可同意)) || '条'
            ELSE '同意退款失败：' || IFNULL(group_concat(失败原因, '；'), '问题单不存在') END AS msg
FROM 退款;

INSERT INTO 操作日志 (问题单编号, 操作类型, 操作内容, 是否成功, 描述, 操作人)
SELECT 问题单编号, '同意退款', CASE WHEN 同意 * 可同意 = 1 THEN '同意退款成功' ELSE '同意退款失败：' || 失败原因 END,
       CASE WHEN 同意 * 可同意 = 1 THEN '成功' ELSE '失败' END, (SELECT msg FROM 结果), @wfpuser
FROM 退款 WHERE 单据来源 = '手工创建';

SELECT msg FROM 结果;
