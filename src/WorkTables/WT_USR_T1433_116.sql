-- WT_USR_T1433_116 作废问题单（QuestionSerchBll.Question作废 ← MainSerchView.barCancel_ItemClick）
-- 参数：单据状态（'作废'）、问题处理人、问题单编号、wfpuser。
-- 可作废（同 Common.CheckButtonEnable 的 barCancel）：单据状态 未处理/处理中，未同意退款，未收到退货。
-- 结果：T1 一行，第一列为提示；不可作废时该列名为 errmsg。
CREATE TEMP TABLE 原因 AS
SELECT CASE WHEN q.问题单编号 IS NULL THEN '问题单不存在'
            WHEN q.单据状态 NOT IN ('未处理', '处理中') THEN '单据状态为' || q.单据状态 || '，不能作废'
            WHEN q.退款状态 = '已同意退款' THEN '已同意退款，不能作废'
            WHEN q.退货状态 IN ('部分收货', '已收货') THEN '已收到退货，不能作废' END AS errmsg
FROM (SELECT 1) LEFT JOIN 问题单 q ON q.问题单编号 = @问题单编号;

UPDATE 问题单 SET 单据状态 = @单据状态, 问题处理人 = @问题处理人, 修改时间 = datetime('now', 'localtime')
WHERE 问题单编号 = @问题单编号 AND (SELECT errmsg FROM 原因) IS NULL;

INSERT INTO 操作日志 (问题单编号, 操作类型, 操作内容, 是否成功, 操作人)
SELECT @问题单编号, '作废', '作废：单据状态改为' || @单据状态, '成功', IFNULL(NULLIF(@问题处理人, ''), @wfpuser)
FROM 原因 WHERE errmsg IS NULL;

SELECT CASE WHEN (SELECT errmsg FROM 原因) IS NULL THEN 'SELECT ''作废成功'' AS msg'
            ELSE 'SELECT errmsg FROM 原因' END AS EXEC;
