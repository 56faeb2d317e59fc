-- WT_USR_T1437_011 与空白单相符的售后问题单及其退货明细（BlankSheetBll.GetQuestionAndDetial ← BlankRelatedQuestion 匹配售后问题单）
-- 参数：空白单号、退回快递单号、买家ID、退回快递公司、寄件人、寄件人手机、外部平台单号（空为不限）。
-- 上传：upload1 空白单产品（条形码, …, 退货数量, …, 未分配数量）。
-- 相符：等待退货（同 Common.CheckButtonEnable 的 barReturnGoods）、退回快递单号 / 买家ID / 外部平台单号 之一相同，
--   且有该空白单产品的未收完 退 明细。
-- 结果：T1 问题单；T2 这些 退 明细：可分配数量 = 未收数量与空白单该产品数量之小者，已分配数量 按申请时间先后分完空白单的数量
--   （正品数量、退货到货数量 同已分配，次品数量 0）；唯一值 无 Md5 时为 'ID' || Objid（WT_USR_T1437_013 以之找回明细）；
--   正品仓、次品仓 为仓库编号（取空白单产品的仓库，否则问题单的仓库）；IsOnLine 为天猫线上换货（须全部收货）。
CREATE TEMP TABLE 包裹 AS
SELECT 条形码, SUM(CAST(退货数量 AS INTEGER)) AS 数量 FROM upload1 GROUP BY 条形码;

CREATE TEMP TABLE 匹配 AS
SELECT q.* FROM 问题单 q
WHERE q.单据状态 IN ('未处理', '处理中') AND q.售后类型 IN ('退货退款', '换货') AND q.是否同意退货 = '是'
  AND q.退货状态 IN ('已同意退货', '部分收货')
  AND (q.退回快递单号 = @退回快递单号 AND @退回快递单号 <> '' OR q.买家ID = @买家ID AND @买家ID <> ''
       OR q.外部平台单号 = @外部平台单号 AND @外部平台单号 <> '')
  AND EXISTS (SELECT 1 FROM 问题单明细 d JOIN 包裹 p ON p.条形码 = d.条形码
              WHERE d.问题单编号 = q.问题单编号 AND d.退换补 = '退' AND d.申请退换补数量 > d.实退到货数量);

CREATE TEMP TABLE 待收 AS
SELECT d.*, q.仓库编号 AS 问题单仓库, q.申请时间, p.数量 AS 包裹数量, d.申请退换补数量 - d.实退到货数量 AS 未收,
       IFNULL(q.平台类型 = '天猫' AND q.售后类型 = '换货' AND q.单据来源 = '线上下载', 0) AS 线上换货,
       SUM(d.申请退换补数量 - d.实退到货数量) OVER (PARTITION BY d.条形码 ORDER BY q.申请时间, d.Objid ROWS UNBOUNDED PRECEDING)
         - (d.申请退换补数量 - d.实退到货数量) AS 之前
FROM 匹配 q JOIN 问题单明细 d ON d.问题单编号 = q.问题单编号 AND d.退换补 = '退' AND d.申请退换补数量 > d.实退到货数量
JOIN 包裹 p ON p.条形码 = d.条形码;

SELECT q.问题单编号, q.外部平台单号 AS 外部订单单号, IFNULL(s.店铺名称, q.店铺编号) AS 店铺, q.买家ID, q.收货人,
       CASE WHEN length(q.手机) = 11 THEN substr(q.手机, 1, 3) || '****' || substr(q.手机, 8) ELSE q.手机 END AS 手机号,
       CASE WHEN length(q.手机) = 11 THEN substr(q.手机, 1, 3) || '****' || substr(q.手机, 8) ELSE q.手机 END AS 加密手机,
       q.手机 AS 原手机, q.退货原因, q.退货状态, q.申请时间, q.售后备注, q.买家退货留言 AS 买家留言
FROM 匹配 q LEFT JOIN 店铺 s ON s.店铺编号 = q.店铺编号
ORDER BY q.申请时间, q.问题单编号;

SELECT d.问题单编号, d.产品名称, d.软件规格, d.条形码, d.订货数量, MIN(d.未收, d.包裹数量) AS 可分配数量,
       MAX(0, MIN(d.未收, d.包裹数量 - d.之前)) AS 已分配数量, d.退换补, d.是否套装, d.售后图片URL,
       MAX(0, MIN(d.未收, d.包裹数量 - d.之前)) AS 正品数量, 0 AS 次品数量, d.申请退换补数量,
       MAX(0, MIN(d.未收, d.包裹数量 - d.之前)) AS 退货到货数量,
       IFNULL(NULLIF(d.唯一值, ''), 'ID' || d.Objid) AS 唯一值, d.备用条码,
       IFNULL((SELECT NULLIF(m.正品仓, '') FROM 空白单明细 m WHERE m.空白单单号 = @空白单号 AND m.条形码 = d.条形码 LIMIT 1), d.问题单仓库) AS 正品仓,
       IFNULL((SELECT NULLIF(m.次品仓, '') FROM 空白单明细 m WHERE m.空白单单号 = @空白单号 AND m.条形码 = d.条形码 LIMIT 1), d.问题单仓库) AS 次品仓,
       d.正品库位编号, d.次品库位编号, d.批次, d.生产日期, d.网店品名, printf('%.4f', d.成交单价) AS 成交单价,
       printf('%.4f', d.申请退款金额) AS 申请退货金额, printf('%.4f', d.实际退款金额) AS 实际退款金额,
       CASE WHEN d.线上换货 THEN 'True' ELSE 'False' END AS IsOnLine, d.订单编号 AS AC0018, printf('%.4f', d.成本价) AS 成本价
FROM 待收 d
ORDER BY d.申请时间, d.问题单编号, d.Objid;
