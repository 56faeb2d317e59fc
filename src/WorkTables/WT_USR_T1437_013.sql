-- WT_USR_T1437_013 空白单关联售后问题单并收货（BlankSheetBll.BlankGLQuestion ← BlankRelatedQuestion 确认）
-- 参数：空白单单号、问题单号（第一个问题单，不用）；wfpuser 为登录用户。
-- 上传：upload1 分配结果（问题单编号, 条形码, 已分配数量, 唯一值, 正品数量, 次品数量, 正品仓库编号, 次品仓库编号,
--       正品库位编号, 次品库位编号, 批次, 生产日期, …），明细按 问题单编号 + 唯一值（WT_USR_T1437_011）找回。
-- 核对：空白单未关联；分配不超过未收数量；空白单每个产品都分完；天猫线上换货单全部收货。
-- 做：每个分到货的问题单生成退货入库单（带 空白单单号），明细 实退到货数量 / 正品数量 / 次品数量 累加（次品取上传的次品数量，
--   其余为正品）并记仓库、库位、批次、生产日期，入 条码库存；问题单记 空白单单号，退货状态 已收货 / 部分收货，退货到货时间，
--   单据状态 处理中，缺的退回快递单号 / 公司取空白单的；空白单 状态 已关联；每个问题单记日志。
-- 结果：T1 一行一列：提示（“关联售后问题单成功…”或原因；有原因时不做任何修改）。
CREATE TEMP TABLE 本次 AS
SELECT d.Objid, d.问题单编号, d.条形码, d.申请退换补数量 - d.实退到货数量 AS 未收, CAST(u.已分配数量 AS INTEGER) AS 数量,
       MIN(CAST(IFNULL(NULLIF(u.次品数量, ''), '0') AS INTEGER), CAST(u.已分配数量 AS INTEGER)) AS 次品,
       IFNULL(NULLIF(u.正品仓库编号, ''), q.仓库编号) AS 正品仓, IFNULL(NULLIF(u.次品仓库编号, ''), q.仓库编号) AS 次品仓,
       NULLIF(u.正品库位编号, '') AS 正品库位编号, NULLIF(u.次品库位编号, '') AS 次品库位编号, NULLIF(u.批次, '') AS 批次,
       CASE WHEN IFNULL(u.生产日期, '') = '' OR u.生产日期 LIKE '1900%' THEN NULL ELSE u.生产日期 END AS 生产日期,
       IFNULL(q.平台类型 = '天猫' AND q.售后类型 = '换货' AND q.单据来源 = '线上下载', 0) AS 线上换货
FROM upload1 u JOIN 问题单明细 d ON d.问题单编号 = u.问题单编号 AND d.退换补 = '退' AND IFNULL(NULLIF(d.唯一值, ''), 'ID' || d.Objid) = u.唯一值
JOIN 问题单 q ON q.问题单编号 = d.问题单编号
WHERE CAST(u.已分配数量 AS INTEGER) > 0;

CREATE TEMP TABLE 原因 AS
SELECT CASE WHEN b.空白单单号 IS NULL THEN '空白单不存在'
            WHEN b.状态 <> '未关联' THEN '空白单已关联问题单'
            WHEN NOT EXISTS (SELECT 1 FROM 本次) THEN '请分配空白单的产品'
            WHEN EXISTS (SELECT 1 FROM 本次 WHERE 数量 > 未收) THEN '已分配数量不能超过可分配数量'
            WHEN EXISTS (SELECT 1 FROM 空白单明细 m WHERE m.空白单单号 = b.空白单单号 GROUP BY m.条形码
                         HAVING SUM(m.退货到货数量) <> IFNULL((SELECT SUM(数量) FROM 本次 WHERE 条形码 = m.条形码), 0))
              OR EXISTS (SELECT 1 FROM 本次 WHERE 条形码 NOT IN (SELECT 条形码 FROM 空白单明细 WHERE 空白单单号 = b.空白单单号))
                THEN '空白单的产品必须全部分配（未分配数量须为0）'
            WHEN EXISTS (SELECT 1 FROM 问题单明细 d WHERE d.问题单编号 IN (SELECT 问题单编号 FROM 本次 WHERE 线上换货)
                           AND d.退换补 = '退' AND d.申请退换补数量 - d.实退到货数量
                               <> IFNULL((SELECT SUM(数量) FROM 本次 WHERE Objid = d.Objid), 0))
                THEN '线上的售后换货单只能全部收货不支持部分收货' END AS msg
FROM (SELECT 1) LEFT JOIN 空白单 b ON b.空白单单号 = @空白单单号;

CREATE TEMP TABLE 入库单 AS
SELECT DISTINCT 问题单编号, 'TH' || 问题单编号 || '-' || ((SELECT COUNT(*) FROM 退货入库单 r WHERE r.问题单编号 = 本次.问题单编号) + 1) AS 退货单号
FROM 本次 WHERE (SELECT msg FROM 原因) IS NULL;

INSERT INTO 退货入库单 (退货单号, 问题单编号, 空白单单号, 收货类型, 操作人) SELECT 退货单号, 问题单编号, @空白单单号, '正常收货', @wfpuser FROM 入库单;
INSERT INTO 退货入库单明细 (退货单号, 问题单明细Objid, 条形码, 正品数量, 次品数量, 正品仓, 次品仓, 正品库位编号, 次品库位编号, 批次, 生产日期)
SELECT r.退货单号, b.Objid, b.条形码, b.数量 - b.次品, b.次品, b.正品仓, b.次品仓, b.正品库位编号, b.次品库位编号, b.批次, b.生产日期
FROM 本次 b JOIN 入库单 r ON r.问题单编号 = b.问题单编号;

UPDATE 问题单明细 SET 实退到货数量 = 实退到货数量 + b.数量, 正品数量 = 正品数量 + b.数量 - b.次品, 次品数量 = 次品数量 + b.次品,
       正品仓 = b.正品仓, 次品仓 = b.次品仓, 正品库位编号 = IFNULL(b.正品库位编号, 问题单明细.正品库位编号),
       次品库位编号 = IFNULL(b.次品库位编号, 问题单明细.次品库位编号), 批次 = IFNULL(b.批次, 问题单明细.批次),
       生产日期 = IFNULL(b.生产日期, 问题单明细.生产日期)
FROM 本次 b WHERE 问题单明细.Objid = b.Objid AND EXISTS (SELECT 1 FROM 入库单);

CREATE TEMP TABLE 入库 AS
SELECT 仓库编号, 条形码, SUM(数量) AS 数量
FROM (SELECT 正品仓 AS 仓库编号, 条形码, 数量 - 次品 AS 数量 FROM 本次 UNION ALL SELECT 次品仓, 条形码, 次品 FROM 本次)
WHERE 数量 > 0 AND EXISTS (SELECT 1 FROM 入库单) GROUP BY 仓库编号, 条形码;
UPDATE 条码库存 SET 数量 = 条码库存.数量 + r.数量
FROM 入库 r WHERE 条码库存.仓库编号 = r.仓库编号 AND 条码库存.条形码 = r.条形码 AND 条码库存.备货ID = 0;
INSERT INTO 条码库存 (仓库编号, 条形码, 数量)
SELECT 仓库编号, 条形码, 数量 FROM 入库 r
WHERE NOT EXISTS (SELECT 1 FROM 条码库存 k WHERE k.仓库编号 = r.仓库编号 AND k.条形码 = r.条形码 AND k.备货ID = 0);

UPDATE 问题单
SET 空白单单号 = @空白单单号,
    退货状态 = CASE WHEN EXISTS (SELECT 1 FROM 问题单明细 d WHERE d.问题单编号 = 问题单.问题单编号 AND d.退换补 = '退'
                                  AND d.实退到货数量 < d.申请退换补数量) THEN '部分收货' ELSE '已收货' END,
    退货到货时间 = datetime('now', 'localtime'), 单据状态 = '处理中',
    退回快递单号 = IFNULL(NULLIF(退回快递单号, ''), (SELECT 退回快递单号 FROM 空白单 WHERE 空白单单号 = @空白单单号)),
    退回快递公司 = IFNULL(NULLIF(退回快递公司, ''), (SELECT 退回快递公司 FROM 空白单 WHERE 空白单单号 = @空白单单号)),
    修改时间 = datetime('now', 'localtime')
WHERE 问题单编号 IN (SELECT 问题单编号 FROM 入库单);

UPDATE 空白单 SET 状态 = '已关联' WHERE 空白单单号 = @空白单单号 AND EXISTS (SELECT 1 FROM 入库单);

INSERT INTO 操作日志 (问题单编号, 操作类型, 操作内容, 是否成功, 操作人)
SELECT r.问题单编号, '收货', '空白单' || @空白单单号 || '关联收货：退货单' || r.退货单号 || '，'
       || (SELECT SUM(数量) FROM 本次 b WHERE b.问题单编号 = r.问题单编号) || '件，退货状态改为' || q.退货状态, '成功', @wfpuser
FROM 入库单 r JOIN 问题单 q ON q.问题单编号 = r.问题单编号;

SELECT IFNULL(msg, '关联售后问题单成功：' || (SELECT group_concat(问题单编号, '、') FROM 入库单)) AS 提示 FROM 原因;
