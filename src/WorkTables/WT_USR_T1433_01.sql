-- 按钮权限（Helper.Authorize）：当前用户在窗体上有权限的按钮
-- 参数：窗体编号、wfpuser
-- 返回：T1 按钮名称（按钮字段名）
SELECT 按钮名称 FROM 按钮权限 WHERE 用户 = @wfpuser AND 窗体编号 = @窗体编号;
