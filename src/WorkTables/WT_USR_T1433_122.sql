-- WT_USR_T1433_122 添加问题单明细（QuestionSerchBll.InsertQuestionDetail ← MainSerchView.AddQuestionDetail：退货 / 换货 / 补发商品）
-- 参数：问题单编号、退换补（退货|换货|补发）、wfpuser
-- 上传：upload1 = FrmAddProducts.dtProductList（产品编号、产品名称、软件规格、条形码、数量、成交单价、是否套装、订货数量、
--       产品唯一标识、可退数量、备用条码）+ 退款总金额（作为该行的申请 / 实际退款金额）+ 退换补（退|换|补）
-- 新增明细，重算问题单金额合计（同 MainSerchView.ReCaculate），写操作日志
-- 结果：T1 msg = 成功
INSERT INTO 问题单明细 (问题单编号, 退换补, 订单编号, 产品唯一标识, 产品编号, 产品名称, 网店品名, 软件规格, 条形码, 备用条码, 是否套装,
    订货数量, 申请退换补数量, 成交单价, 申请退款金额, 实际退款金额, 成本价)
SELECT q.问题单编号, u.退换补, q.订单编号, NULLIF(u.产品唯一标识, ''), u.产品编号, u.产品名称, IFNULL(o.网店品名, u.产品名称),
    u.软件规格, u.条形码, u.备用条码, IFNULL(NULLIF(u.是否套装, ''), '单品'), CAST(IFNULL(u.订货数量, 0) AS INTEGER),
    CAST(u.数量 AS INTEGER), CAST(u.成交单价 AS REAL), CAST(IFNULL(u.退款总金额, 0) AS REAL), CAST(IFNULL(u.退款总金额, 0) AS REAL),
    IFNULL(p.成本价, 0)
FROM upload1 u JOIN 问题单 q ON q.问题单编号 = @问题单编号
LEFT JOIN 订单明细 o ON o.产品唯一标识 = u.产品唯一标识 LEFT JOIN 产品 p ON p.条形码 = u.条形码
ORDER BY u.rowid;

UPDATE 问题单
SET 申请退款总金额 = (SELECT IFNULL(SUM(申请退款金额), 0) FROM 问题单明细 d WHERE d.问题单编号 = 问题单.问题单编号 AND d.退换补 = '退'),
    实际退款总金额 = (SELECT IFNULL(SUM(实际退款金额), 0) FROM 问题单明细 d WHERE d.问题单编号 = 问题单.问题单编号 AND d.退换补 = '退'),
    退款总金额 = (SELECT IFNULL(SUM(实际退款金额), 0) FROM 问题单明细 d WHERE d.问题单编号 = 问题单.问题单编号 AND d.退换补 = '退')
                 + 退运费 + 额外退款金额,
    修改时间 = datetime('now', 'localtime')
WHERE 问题单编号 = @问题单编号;

INSERT INTO 操作日志 (问题单编号, 操作类型, 操作内容, 是否成功, 操作人)
SELECT @问题单编号, '新增明细', @退换补 || '：' || u.产品名称 || ' × ' || u.数量, '成功', @wfpuser
FROM upload1 u WHERE EXISTS (SELECT 1 FROM 问题单 WHERE 问题单编号 = @问题单编号);

SELECT CASE WHEN EXISTS (SELECT 1 FROM 问题单 WHERE 问题单编号 = @问题单编号) THEN '成功' ELSE '问题单不存在' END AS msg;
