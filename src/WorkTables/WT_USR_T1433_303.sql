-- WT_USR_T1433_303 新建售后单（AddQuesSerchBll.NewAfterSalesBill ← UCRefunds、UCOnlyRefunds、UCExchangeGoods、UCReissue 的 提交）
-- 上传：upload1 售后单头（1 行；快递单号、付款日期、卖家应退金额、备注、原手机 写入 寄出快递单号、付款时间、退款总金额、售后备注、手机）；
--       upload2 明细（WT_USR_T1433_302 T2 的列 + 退换补 退|换|补；申请退货数量为 0 的行不保存）
-- 新单：问题单编号 SH + 日期 + 4 位序号，单据来源 手工创建，单据状态 未处理；写操作日志
-- 结果：T1 msg（含“成功”与问题单编号）
CREATE TEMP TABLE 新单 AS
SELECT 'SH' || strftime('%Y%m%d', 'now', 'localtime')
       || printf('%04d', IFNULL(MAX(CAST(substr(问题单编号, 11) AS INTEGER)), 0) + 1) AS 问题单编号
FROM 问题单 WHERE 问题单编号 LIKE 'SH' || strftime('%Y%m%d', 'now', 'localtime') || '____';

INSERT INTO 问题单 (问题单编号, 外部平台单号, 订单编号, 店铺编号, 仓库编号, 快递编号, 收货人, 手机, 买家ID, 退货原因, 售后类型,
    付款时间, 退回快递公司, 退回快递单号, 退款总金额, 售后备注, 退运费, 寄出快递单号, 分销商编号,
    额外退款类型, 额外退款金额, 额外退款说明, 客服备注, 买家地址, 平台类型, 单据来源, 单据状态, 创建人, 修改时间)
SELECT n.问题单编号, h.外部平台单号, h.订单编号, h.店铺编号, h.仓库编号, h.快递编号, h.收货人, h.原手机, h.买家ID, h.退货原因, h.售后类型,
    h.付款日期, h.退回快递公司, h.退回快递单号, CAST(IFNULL(NULLIF(h.卖家应退金额, ''), 0) AS REAL), h.备注,
    CAST(IFNULL(NULLIF(h.退运费, ''), 0) AS REAL), h.快递单号, h.分销商编号,
    NULLIF(h.额外退款类型, '请选择'), CAST(IFNULL(NULLIF(h.额外退款金额, ''), 0) AS REAL), h.额外退款说明, h.客服备注, h.买家地址,
    s.平台类型, '手工创建', '未处理', @wfpuser, datetime('now', 'localtime')
FROM 新单 n JOIN upload1 h LEFT JOIN 店铺 s ON s.店铺编号 = h.店铺编号;

-- 明细：换、补 行只带 网店品名、条形码 等，产品编号、产品名称 取自产品资料
INSERT INTO 问题单明细 (问题单编号, 退换补, 订单编号, 产品唯一标识, 产品编号, 产品名称, 网店品名, 软件规格, 条形码, 备用条码, 是否套装,
    订货数量, 申请退换补数量, 成交单价, 申请退款金额, 实际退款金额, 成本价)
SELECT n.问题单编号, d.退换补, h.订单编号, NULLIF(d.产品唯一标识, ''), COALESCE(NULLIF(d.产品编号, ''), p.产品编号),
    COALESCE(NULLIF(d.软件品名, ''), p.产品名称, d.网店品名), d.网店品名, d.软件规格, d.条形码,
    COALESCE(NULLIF(d.备用条码, ''), p.备用条形码), IFNULL(NULLIF(d.是否套装, ''), '单品'),
    CAST(IFNULL(d.订货数量, 0) AS INTEGER), CAST(d.申请退货数量 AS INTEGER), CAST(IFNULL(d.成交单价, 0) AS REAL),
    CAST(IFNULL(d.实际退款金额, 0) AS REAL), CAST(IFNULL(d.实际退款金额, 0) AS REAL), IFNULL(p.成本价, 0)
FROM 新单 n JOIN upload1 h JOIN upload2 d LEFT JOIN 产品 p ON p.条形码 = d.条形码
WHERE CAST(IFNULL(d.申请退货数量, 0) AS INTEGER) > 0
ORDER BY d.rowid;

UPDATE 问题单
SET 申请退款总金额 = (SELECT IFNULL(SUM(申请退款金额), 0) FROM 问题单明细 d WHERE d.问题单编号 = 问题单.问题单编号 AND d.退换补 = '退'),
    实际退款总金额 = (SELECT IFNULL(SUM(实际退款金额), 0) FROM 问题单明细 d WHERE d.问题单编号 = 问题单.问题单编号 AND d.退换补 = '退')
WHERE 问题单编号 = (SELECT 问题单编号 FROM 新单);

INSERT INTO 操作日志 (问题单编号, 操作类型, 操作内容, 是否成功, 操作人)
SELECT n.问题单编号, '新增', '手工创建' || h.售后类型 || '售后单', '成功', @wfpuser FROM 新单 n JOIN upload1 h;

SELECT '创建售后问题单成功！问题单编号：' || 问题单编号 AS msg FROM 新单;
