-- WT_USR_T1433_301 退货原因列表（AddQuesSerchBll.GetQueryCondition() ← FrmAddQuestion、四个创建控件的 ReflashReason、FrmReasons）
-- 结果：T1 TC1428（退货原因）
SELECT name AS TC1428 FROM 字典 WHERE 类别 = '退货原因' ORDER BY 排序, rowid;
