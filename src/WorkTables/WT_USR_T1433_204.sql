-- WT_USR_T1433_204 退货收货（ReturnGoodsBll.UpdateReturnGoods ← FrmReturnGoods 确认收货）
-- 参数：问题单号、收货类型（缺省 正常收货）、wfpuser。上传：upload1 = WT_USR_T1433_202 T1，正品数量、次品数量 为本次收到的数量。
-- 做：生成退货入库单（及明细），明细 实退到货数量 / 正品数量 / 次品数量 累加，入 条码库存，
--   问题单 退货状态 全部收完为 已收货、否则 部分收货，记 退货到货时间，单据状态 未处理 改为 处理中，记日志。
-- 结果：T1 msg（“收货成功”，否则为原因，不做任何修改）。
CREATE TEMP TABLE 本次 AS
SELECT d.Objid, d.条形码, d.申请退换补数量 - d.实退到货数量 AS 待收,
       CAST(IFNULL(NULLIF(trim(u.正品数量), ''), '0') AS INTEGER) AS 正品, CAST(IFNULL(NULLIF(trim(u.次品数量), ''), '0') AS INTEGER) AS 次品,
       IFNULL(NULLIF(u.正品仓, ''), q.仓库编号) AS 正品仓, IFNULL(NULLIF(u.次品仓, ''), q.仓库编号) AS 次品仓
FROM upload1 u JOIN 问题单明细 d ON d.Objid = u.Objid AND d.问题单编号 = @问题单号 AND d.退换补 = '退'
JOIN 问题单 q ON q.问题单编号 = d.问题单编号;

CREATE TEMP TABLE 原因 AS
SELECT CASE WHEN q.问题单编号 IS NULL THEN '问题单不存在'
            WHEN q.单据状态 NOT IN ('未处理', '处理中') THEN '单据状态为' || q.单据状态 || '，不能收货'
            WHEN q.是否同意退货 <> '是' OR q.退货状态 NOT IN ('已同意退货', '部分收货') THEN '退货状态为' || q.退货状态 || '，不能收货'
            WHEN EXISTS (SELECT 1 FROM 本次 WHERE 正品 < 0 OR 次品 < 0 OR 正品 + 次品 > 待收) THEN '收货数量不能超过待收货数量'
            WHEN (SELECT IFNULL(SUM(正品 + 次品), 0) FROM 本次) = 0 THEN '请填写收货数量' END AS msg
FROM (SELECT 1) LEFT JOIN 问题单 q ON q.问题单编号 = @问题单号;

CREATE TEMP TABLE 入库单 AS
SELECT 'TH' || @问题单号 || '-' || (SELECT COUNT(*) + 1 FROM 退货入库单 WHERE 问题单编号 = @问题单号) AS 退货单号
FROM 原因 WHERE msg IS NULL;

INSERT INTO 退货入库单 (退货单号, 问题单编号, 收货类型, 操作人) SELECT 退货单号, @问题单号, @收货类型, @wfpuser FROM 入库单;
INSERT INTO 退货入库单明细 (退货单号, 问题单明细Objid, 条形码, 正品数量, 次品数量, 正品仓, 次品仓)
SELECT r.退货单号, b.Objid, b.条形码, b.正品, b.次品, b.正品仓, b.次品仓 FROM 入库单 r, 本次 b WHERE b.正品 + b.次品 > 0;

UPDATE 问题单明细 SET 实退到货数量 = 实退到货数量 + b.正品 + b.次品, 正品数量 = 正品数量 + b.正品, 次品数量 = 次品数量 + b.次品,
       正品仓 = b.正品仓, 次品仓 = b.次品仓
FROM 本次 b WHERE 问题单明细.Objid = b.Objid AND b.正品 + b.次品 > 0 AND EXISTS (SELECT 1 FROM 入库单);

CREATE TEMP TABLE 入库 AS
SELECT 仓库编号, 条形码, SUM(数量) AS 数量
FROM (SELECT 正品仓 AS 仓库编号, 条形码, 正品 AS 数量 FROM 本次 UNION ALL SELECT 次品仓, 条形码, 次品 FROM 本次)
WHERE 数量 > 0 AND EXISTS (SELECT 1 FROM 入库单) GROUP BY 仓库编号, 条形码;
UPDATE 条码库存 SET 数量 = 条码库存.数量 + r.数量
FROM 入库 r WHERE 条码库存.仓库编号 = r.仓库编号 AND 条码库存.条形码 = r.条形码 AND 条码库存.备货ID = 0;
INSERT INTO 条码库存 (仓库编号, 条形码, 数量)
SELECT 仓库编号, 条形码, 数量 FROM 入库 r
WHERE NOT EXISTS (SELECT 1 FROM 条码库存 k WHERE k.仓库编号 = r.仓库编号 AND k.条形码 = r.条形码 AND k.备货ID = 0);

UPDATE 问题单
SET 退货状态 = CASE WHEN EXISTS (SELECT 1 FROM 问题单明细 d WHERE d.问题单编号 = @问题单号 AND d.退换补 = '退'
                                  AND d.实退到货数量 < d.申请退换补数量) THEN '部分收货' ELSE '已收货' END,
    退货到货时间 = datetime('now', 'localtime'), 单据状态 = '处理中', 修改时间 = datetime('now', 'localtime')
WHERE 问题单编号 = @问题单号 AND EXISTS (SELECT 1 FROM 入库单);

INSERT INTO 操作日志 (问题单编号, 操作类型, 操作内容, 是否成功, 操作人)
SELECT @问题单号, '收货', @收货类型 || '：退货单' || r.退货单号 || '，正品' || (SELECT SUM(正品) FROM 本次) || '件，次品'
       || (SELECT SUM(次品) FROM 本次) || '件，退货状态改为' || q.退货状态, '成功', @wfpuser
FROM 入库单 r, 问题单 q WHERE q.问题单编号 = @问题单号;

SELECT IFNULL(msg, '收货成功') AS msg FROM 原因;
