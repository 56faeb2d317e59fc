-- WT_USR_T1433_305 额外退款类型列表（AddQuesSerchBll.GetRefundType ← UCRefunds、UCOnlyRefunds、FrmRefundType）
-- 结果：T1 Objjc，首行“请选择”
SELECT Objjc FROM (SELECT '请选择' AS Objjc, -1 AS 排序, 0 AS 序
                   UNION ALL SELECT name, 排序, rowid FROM 字典 WHERE 类别 = '额外退款类型')
ORDER BY 排序, 序;
