-- WT_USR_T1433_110 保存问题单表格中的修改（QuestionSerchBll.UpdateQuestion ← MainSerchView.gvQuestionaryList1_RowUpdated）
-- 参数：问题单编号、退回快递公司、退回快递单号、退运费、售后备注、额外退款类型、额外退款金额、额外退款说明、问题处理人、
--   售后类型（客户端已按它检查）、wfpuser；每个改过的自定义字段：<TC1603> = 值、<TC1603>_title = 标题（TC1604）。
-- 做：改表头与自定义字段值，重算 退款总金额 = 退 明细实际退款金额合计 + 退运费 + 额外退款金额，改动（旧 → 新）记入操作日志。
-- 结果：T1 msg，'成功' 为成功。
CREATE TEMP TABLE 变更 (项 TEXT, 旧 TEXT, 新 TEXT);

INSERT INTO 变更
SELECT '退回快递公司', IFNULL(q.退回快递公司, ''), @退回快递公司 FROM 问题单 q
WHERE q.问题单编号 = @问题单编号 AND IFNULL(q.退回快递公司, '') <> @退回快递公司
UNION ALL
SELECT '退回快递单号', IFNULL(q.退回快递单号, ''), @退回快递单号 FROM 问题单 q
WHERE q.问题单编号 = @问题单编号 AND IFNULL(q.退回快递单号, '') <> @退回快递单号
UNION ALL
SELECT '退运费', printf('%.4f', q.退运费), printf('%.4f', IFNULL(NULLIF(@退运费, ''), 0)) FROM 问题单 q
WHERE q.问题单编号 = @问题单编号 AND q.退运费 <> CAST(IFNULL(NULLIF(@退运费, ''), 0) AS REAL)
UNION ALL
SELECT '售后备注', IFNULL(q.售后备注, ''), @售后备注 FROM 问题单 q
WHERE q.问题单编号 = @问题单编号 AND IFNULL(q.售后备注, '') <> @售后备注
UNION ALL
SELECT '额外退款类型', IFNULL(q.额外退款类型, ''), @额外退款类型 FROM 问题单 q
WHERE q.问题单编号 = @问题单编号 AND IFNULL(q.额外退款类型, '') <> @额外退款类型
UNION ALL
SELECT '额外退款金额', printf('%.4f', q.额外退款金额), printf('%.4f', IFNULL(NULLIF(@额外退款金额, ''), 0)) FROM 问题单 q
WHERE q.问题单编号 = @问题单编号 AND q.额外退款金额 <> CAST(IFNULL(NULLIF(@额外退款金额, ''), 0) AS REAL)
UNION ALL
SELECT '额外退款说明', IFNULL(q.额外退款说明, ''), @额外退款说明 FROM 问题单 q
WHERE q.问题单编号 = @问题单编号 AND IFNULL(q.额外退款说明, '') <> @额外退款说明;

UPDATE 问题单 SET 退回快递公司 = @退回快递公司, 退回快递单号 = @退回快递单号,
       退运费 = CAST(IFNULL(NULLIF(@退运费, ''), 0) AS REAL), 售后备注 = @售后备注,
       额外退款类型 = @额外退款类型, 额外退款金额 = CAST(IFNULL(NULLIF(@额外退款金额, ''), 0) AS REAL),
       额外退款说明 = @额外退款说明, 问题处理人 = @问题处理人, 修改时间 = datetime('now', 'localtime')
WHERE 问题单编号 = @问题单编号;

UPDATE 问题单 SET 退款总金额 = 退运费 + 额外退款金额
       + IFNULL((SELECT SUM(实际退款金额) FROM 问题单明细 d WHERE d.问题单编号 = 问题单.问题单编号 AND d.退换补 = '退'), 0)
WHERE 问题单编号 = @问题单编号;

-- 自定义字段：参数名即 TC1603，只处理送来的（未送的参数为 NULL）
SELECT 'INSERT INTO 变更 SELECT @' || TC1603 || '_title, 旧, @' || TC1603 || ' FROM (SELECT IFNULL((SELECT 值 FROM 自定义字段值 WHERE 问题单编号 = @问题单编号 AND TC1603 = '''
    || TC1603 || '''), '''') AS 旧) WHERE @' || TC1603 || ' <> 旧;'
    || ' INSERT OR REPLACE INTO 自定义字段值 (问题单编号, TC1603, 值) SELECT @问题单编号, ''' || TC1603 || ''', @' || TC1603 || ' WHERE @' || TC1603 || ' IS NOT NULL'
    || ' AND EXISTS (SELECT 1 FROM 问题单 WHERE 问题单编号 = @问题单编号);' AS EXEC
FROM 自定义字段定义;

INSERT INTO 操作日志 (问题单编号, 操作类型, 操作内容, 是否成功, 操作人)
SELECT @问题单编号, '修改', '修改：' || 内容, '成功', IFNULL(NULLIF(@问题处理人, ''), @wfpuser)
FROM (SELECT group_concat(项 || ' ' || 旧 || ' → ' || 新, '；') AS 内容 FROM 变更) WHERE 内容 IS NOT NULL;

SELECT CASE WHEN EXISTS (SELECT 1 FROM 问题单 WHERE 问题单编号 = @问题单编号) THEN '成功' ELSE '问题单不存在' END AS msg;
