-- WT_USR_T1433_202 问题单待收货的退货产品（ReturnGoodsBll.QueryReturnGoods ← FrmReturnGoods）
-- 参数：问题单号、wfpuser。
-- 可收货（同 Common.CheckButtonEnable 的 barReturnGoods）：单据状态 未处理/处理中，已同意退货，退货状态 已同意退货/部分收货。
-- 结果：T1 尚未收完的 退 明细（Objid 供 WT_USR_T1433_204 找回明细；正品数量、次品数量 为本次收货，由用户填写；
--       正品仓、次品仓 缺省为问题单的仓库）；不能收货时无行。
SELECT d.Objid, d.产品名称, d.软件规格, d.条形码, d.申请退换补数量, d.实退到货数量, 0 AS 正品数量, 0 AS 次品数量,
       IFNULL(NULLIF(d.正品仓, ''), q.仓库编号) AS 正品仓, IFNULL(NULLIF(d.次品仓, ''), q.仓库编号) AS 次品仓
FROM 问题单 q JOIN 问题单明细 d ON d.问题单编号 = q.问题单编号 AND d.退换补 = '退'
WHERE q.问题单编号 = @问题单号 AND q.单据状态 IN ('未处理', '处理中') AND q.是否同意退货 = '是'
  AND q.退货状态 IN ('已同意退货', '部分收货') AND d.申请退换补数量 > d.实退到货数量
ORDER BY d.Objid;
