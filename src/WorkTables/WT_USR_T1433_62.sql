-- 写问题单操作日志（Common.AddLogs → QuestionSerchBll.AddLogs），问题单的 操作日志 页（WT_USR_T1433_105 查询类型=2）列出
-- 参数：问题单号（可空，空时按 外部平台售后单号 找问题单）、外部平台售后单号、操作类型（AfterService）、
--       操作结果（接口的 是否成功 / 操作结果）、描述、原始返回结果、问题处理人、wfpuser
-- 返回：T1 msg
INSERT INTO 操作日志 (问题单编号, 操作类型, 操作内容, 是否成功, 描述, 原始返回结果, 操作人)
SELECT IFNULL(NULLIF(@问题单号, ''), (SELECT 问题单编号 FROM 问题单 WHERE 外部平台售后单号 = @外部平台售后单号 AND @外部平台售后单号 <> '' LIMIT 1)),
       @操作类型,
       @操作类型 || '：' || CASE WHEN @操作结果 = '' THEN '接口无返回' ELSE @操作结果 END || CASE WHEN @描述 = '' THEN '' ELSE '，' || @描述 END,
       @操作结果, @描述, @原始返回结果,
       IFNULL(NULLIF(@问题处理人, ''), @wfpuser);
SELECT '成功' AS msg;
