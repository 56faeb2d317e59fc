-- WT_USR_T1433_111 可添加到问题单的产品（QuestionSerchBll.GetProductList ← FrmAddProducts.InitProduct）
-- 参数：类型（退货|换货|补发|查询）、key（条形码|备用条形码|产品名称|产品编号）、value、仓库编号、订单编号、问题单编号、外部平台单号、wfpuser
-- 结果：T1 产品（产品编号、产品名称、软件规格、订货数量、成交单价、是否套装、条形码、备用条形码、产品唯一标识、可退数量）；
--       T2 整单最低折扣（订单明细 折扣 的最小值，%；无订单为 0）
-- 退货：来源订单（订单编号，空时按 外部平台单号）的单品与套装单品；可退数量 = 订货数量 − 其他未作废问题单已申请退货的数量
--       （本问题单已申请的数量由客户端另计）
-- 换货、补发、查询：产品资料，成交单价为销售价；value 非空时按 key 所指的列模糊匹配
SELECT d.产品编号, d.软件品名 AS 产品名称, d.软件规格, d.订货数量, printf('%.4f', d.成交单价) AS 成交单价, d.是否套装, d.条形码,
       d.备用条码 AS 备用条形码, d.产品唯一标识,
       d.订货数量 - IFNULL((SELECT SUM(m.申请退换补数量) FROM 问题单明细 m JOIN 问题单 q ON q.问题单编号 = m.问题单编号
                            WHERE m.产品唯一标识 = d.产品唯一标识 AND m.退换补 = '退' AND q.单据状态 <> '作废'
                              AND q.问题单编号 <> IFNULL(@问题单编号, '')), 0) AS 可退数量
FROM 订单明细 d JOIN 订单 o ON o.订单编号 = d.订单编号
WHERE @类型 = '退货' AND d.是否套装 <> '套装'
  AND (o.订单编号 = @订单编号 OR IFNULL(@订单编号, '') = '' AND o.外部平台单号 = @外部平台单号)
UNION ALL
SELECT p.产品编号, p.产品名称, p.软件规格, '', printf('%.4f', p.销售价), p.是否套装, p.条形码, p.备用条形码, '', ''
FROM 产品 p
WHERE @类型 <> '退货'
  AND (IFNULL(@value, '') = ''
       OR CASE @key WHEN '条形码' THEN p.条形码 WHEN '备用条形码' THEN p.备用条形码
                    WHEN '产品名称' THEN p.产品名称 WHEN '产品编号' THEN p.产品编号 END LIKE '%' || trim(@value) || '%');

SELECT IFNULL(MIN(折扣), 0) AS 整单最低折扣 FROM 订单明细 WHERE 订单编号 = @订单编号;
