-- WT_USR_T1435_106 自定义字段的下拉列表（QuestionSerchBll.GetCustomProperties ← MainSerchView.SetOrderRowStyle）
-- 参数：tablename（自定义字段定义.TC1605，即 字典.类别）、wfpuser。
-- 结果：T1 objname（值）、objjc（显示）。
SELECT value AS objname, name AS objjc FROM 字典 WHERE 类别 = @tablename ORDER BY 排序, name;
