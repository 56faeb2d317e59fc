-- WT_USR_T1437_008 空白单及其产品（BlankSheetBll.GetBlankSheetInfo ← BlankRelatedQuestion 构造）
-- 参数：空白单单号、标识（绑定问题单）、wfpuser。
-- 结果：T1 空白单一行（退回快递单号, 寄件人手机, 买家ID, 退回快递公司, 寄件人, 外部平台单号），
--       T2 产品（条形码, 产品名称, 软件规格, 退货到货数量, 正品数量, 正品仓名称, 次品数量, 次品仓名称）；
--       空白单不存在或已关联时 T1 为 msg（T2 仍在）。
CREATE TEMP TABLE 原因 AS
SELECT CASE WHEN b.空白单单号 IS NULL THEN '空白单' || IFNULL(@空白单单号, '') || '不存在'
            WHEN b.状态 <> '未关联' THEN '空白单' || b.空白单单号 || '已关联问题单' END AS msg
FROM (SELECT 1) LEFT JOIN 空白单 b ON b.空白单单号 = @空白单单号;

SELECT CASE WHEN (SELECT msg FROM 原因) IS NULL
            THEN 'SELECT 退回快递单号, 寄件人手机, 买家ID, 退回快递公司, 寄件人, 外部平台单号 FROM 空白单 WHERE 空白单单号 = @空白单单号'
            ELSE 'SELECT msg FROM 原因' END AS EXEC;

SELECT m.条形码, m.产品名称, m.软件规格, m.退货到货数量, m.正品数量, IFNULL(z.仓库名称, m.正品仓) AS 正品仓名称,
       m.次品数量, IFNULL(c.仓库名称, m.次品仓) AS 次品仓名称
FROM 空白单明细 m LEFT JOIN 仓库 z ON z.仓库编号 = m.正品仓 LEFT JOIN 仓库 c ON c.仓库编号 = m.次品仓
WHERE m.空白单单号 = @空白单单号 AND (SELECT msg FROM 原因) IS NULL
ORDER BY m.Objid;
