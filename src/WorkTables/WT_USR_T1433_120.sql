-- WT_USR_T1433_120 删除问题单明细（QuestionSerchBll.DeleteQuestionDetail ← MainSerchView.barbDetailDelete_ItemClick）
-- 参数：问题单编号、Objid、退换补、产品名称、数量（后三项写入日志）、wfpuser
-- 删除明细，重算问题单金额合计（同 MainSerchView.ReCaculate），写操作日志
-- 结果：T1 msg = 成功（明细不存在时为 明细不存在）
CREATE TEMP TABLE 删除行 AS
SELECT Objid FROM 问题单明细 WHERE Objid = CAST(@Objid AS INTEGER) AND 问题单编号 = @问题单编号;

DELETE FROM 问题单明细 WHERE Objid IN (SELECT Objid FROM 删除行);

UPDATE 问题单
SET 申请退款总金额 = (SELECT IFNULL(SUM(申请退款金额), 0) FROM 问题单明细 d WHERE d.问题单编号 = 问题单.问题单编号 AND d.退换补 = '退'),
    实际退款总金额 = (SELECT IFNULL(SUM(实际退款金额), 0) FROM 问题单明细 d WHERE d.问题单编号 = 问题单.问题单编号 AND d.退换补 = '退'),
    退款总金额 = (SELECT IFNULL(SUM(实际退款金额), 0) FROM 问题单明细 d WHERE d.问题单编号 = 问题单.问题单编号 AND d.退换补 = '退')
                 + 退运费 + 额外退款金额,
    修改时间 = datetime('now', 'localtime')
WHERE 问题单编号 = @问题单编号 AND EXISTS (SELECT 1 FROM 删除行);

INSERT INTO 操作日志 (问题单编号, 操作类型, 操作内容, 是否成功, 操作人)
SELECT @问题单编号, '删除明细', @退换补 || '：' || @产品名称 || ' × ' || @数量, '成功', @wfpuser FROM 删除行;

SELECT CASE WHEN EXISTS (SELECT 1 FROM 删除行) THEN '成功' ELSE '明细不存在' END AS msg;
