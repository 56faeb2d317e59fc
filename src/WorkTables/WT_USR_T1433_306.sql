-- WT_USR_T1433_306 额外退款类型维护（AddQuesSerchBll.GetQueryCondition(wt, 参数) ← FrmRefundType 的 添加 / 删除）
-- 参数：操作类型（新增|删除）、额外退款类型、wfpuser
-- 结果：T1 msg（新增成功 | 删除成功 | 失败原因）
CREATE TEMP TABLE 结果 AS
SELECT CASE WHEN @操作类型 = '新增' AND 已有 THEN '额外退款类型已存在'
            WHEN @操作类型 = '删除' AND NOT 已有 THEN '额外退款类型不存在'
            ELSE @操作类型 || '成功' END AS msg
FROM (SELECT EXISTS (SELECT 1 FROM 字典 WHERE 类别 = '额外退款类型' AND name = trim(@额外退款类型)) AS 已有);

INSERT INTO 字典 (类别, name, value, 排序)
SELECT '额外退款类型', trim(@额外退款类型), trim(@额外退款类型), IFNULL((SELECT MAX(排序) FROM 字典 WHERE 类别 = '额外退款类型'), 0) + 1
FROM 结果 WHERE msg = '新增成功';

DELETE FROM 字典 WHERE 类别 = '额外退款类型' AND name = trim(@额外退款类型) AND (SELECT msg FROM 结果) = '删除成功';

SELECT msg FROM 结果;
