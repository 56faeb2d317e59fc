-- WT_USR_T1437_017 关联空白单前的核对；列出要在天猫同意收货的线上换货单（BlankSheetBll.ValiBlankGLQuestion ← BlankRelatedQuestion 确认）
-- 参数：无（wfpuser 为登录用户）。上传：upload1 分配结果（问题单编号, 条形码, 已分配数量, 唯一值, …, IsOnLine, …），同 WT_USR_T1437_013。
-- 天猫线上换货单只能全部收货：分到了货的线上换货单，每条未收完的 退 明细都须分满。
-- 结果：不满足时 T1 只有 msg = '失败'；否则 T1 为分到了货的线上换货单（问题单号, 外部平台售后单号），逐行交 WT_USR_T1433_66_01。
CREATE TEMP TABLE 分配 AS
SELECT d.问题单编号, d.申请退换补数量 - d.实退到货数量 AS 未收, IFNULL(SUM(CAST(u.已分配数量 AS INTEGER)), 0) AS 数量
FROM 问题单明细 d JOIN 问题单 q ON q.问题单编号 = d.问题单编号
LEFT JOIN upload1 u ON u.问题单编号 = d.问题单编号 AND u.唯一值 = IFNULL(NULLIF(d.唯一值, ''), 'ID' || d.Objid)
WHERE d.问题单编号 IN (SELECT 问题单编号 FROM upload1 WHERE CAST(已分配数量 AS INTEGER) > 0)
  AND q.平台类型 = '天猫' AND q.售后类型 = '换货' AND q.单据来源 = '线上下载'
  AND d.退换补 = '退' AND d.申请退换补数量 > d.实退到货数量
GROUP BY d.Objid;

SELECT CASE WHEN EXISTS (SELECT 1 FROM 分配 WHERE 数量 <> 未收) THEN 'SELECT ''失败'' AS msg'
            ELSE 'SELECT q.问题单编号 AS 问题单号, q.外部平台售后单号 FROM 问题单 q
                  WHERE q.问题单编号 IN (SELECT 问题单编号 FROM 分配) ORDER BY q.问题单编号' END AS EXEC;
