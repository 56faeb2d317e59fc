-- WT_USR_T1433_302 手工创建售后单：查找订单（AddQuesSerchBll.GetQueryCondition ← FrmAddQuestion.btnSearch_Click）
-- 参数：AfterSalesType（退货退款|仅退款|换货|补发，不参与筛选）、wfpuser；
--       Condition（外部平台单号|订单编号|买家ID|手机|寄出快递单号|收货人）+ SearchKey：按 Condition 所指的列精确匹配
--       （收货人、手机 可为密文：客户端先以密文查，无结果再以明文查）
-- 结果：T1 订单；T2 这些订单的明细（单品、套装、套装单品，列即新建售后单上传的明细列），
--       可退数量 = 订货数量 − 未作废问题单已申请退货的数量；T3 整单最低折扣（%，无明细为 0）
CREATE TEMP TABLE 命中 AS
SELECT o.* FROM 订单 o
WHERE CASE @Condition WHEN '外部平台单号' THEN o.外部平台单号 WHEN '订单编号' THEN o.订单编号 WHEN '买家ID' THEN o.买家ID
                      WHEN '手机' THEN o.手机 WHEN '寄出快递单号' THEN o.快递单号 WHEN '收货人' THEN o.收货人 END = trim(@SearchKey)
ORDER BY o.付款日期 DESC, o.订单编号;

-- T1 订单（手机 显示模糊号码；原手机 写入售后单）
SELECT h.订单编号, h.外部平台单号, IFNULL(s.店铺名称, h.店铺编号) AS 店铺, h.店铺编号, h.仓库编号, h.快递编号, h.快递单号,
       h.收货人, h.买家ID, h.买家地址, m.模糊 AS 手机, h.手机 AS 手机未模糊, m.模糊 AS 加密手机, h.手机 AS 原手机,
       h.付款日期, h.发货时间, h.订单状态, h.分销商编号, h.客服备注
FROM 命中 h LEFT JOIN 店铺 s ON s.店铺编号 = h.店铺编号
JOIN (SELECT 订单编号, CASE WHEN length(手机) >= 7 THEN substr(手机, 1, 3) || '****' || substr(手机, -4) ELSE 手机 END AS 模糊 FROM 命中) m
  ON m.订单编号 = h.订单编号
ORDER BY h.rowid;

-- T2 订单明细（实际退款金额 为实数：仅退款 控件按数值筛选）
SELECT d.订单编号, d.产品唯一标识, d.产品编号, d.是否套装, d.网店品名, d.软件品名, d.软件规格, d.条形码, d.备用条码,
       d.订货数量, d.订货数量 - IFNULL(已.数量, 0) AS 可退数量, '0' AS 申请退货数量,
       printf('%.4f', d.成交单价) AS 成交单价, printf('%.4f', d.成交金额) AS 成交金额, 0.0 AS 实际退款金额,
       printf('%.4f', d.销售价) AS 销售价, 'False' AS 选择
FROM 命中 h JOIN 订单明细 d ON d.订单编号 = h.订单编号
LEFT JOIN (SELECT m.产品唯一标识, SUM(m.申请退换补数量) AS 数量
           FROM 问题单明细 m JOIN 问题单 q ON q.问题单编号 = m.问题单编号
           WHERE m.退换补 = '退' AND q.单据状态 <> '作废' GROUP BY m.产品唯一标识) 已 ON 已.产品唯一标识 = d.产品唯一标识
ORDER BY h.rowid, d.rowid;

-- T3 整单最低折扣
SELECT IFNULL(MIN(d.折扣), 0) AS 整单最低折扣 FROM 命中 h JOIN 订单明细 d ON d.订单编号 = h.订单编号;
