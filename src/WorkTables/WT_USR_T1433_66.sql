-- WT_USR_T1433_66 批量换货：等待在天猫同意换货的问题单（QuestionSerchBll.GetBatchExchaged ← FrmBatchExchanged）
-- 参数：wfpuser。
-- 天猫线上换货单，可同意（同 Common.CheckButtonEnable 的 barAgreeToReturn）：单据状态 未处理/处理中，退货状态、退款状态 待处理，线上未结束。
-- 结果：T1 问题单（卖家退货地址 / 卖家收货地址编号 = 店铺的第一个退货地址；整行交 WT_USR_T1433_66_01 与 WT_USR_T1433_214）。
SELECT q.问题单编号 AS 问题单号, q.外部平台售后单号, IFNULL(s.店铺名称, q.店铺编号) AS 店铺, q.买家ID, q.申请时间, q.退货原因,
       IFNULL(a.卖家退货地址, '') AS 卖家退货地址, IFNULL(a.退货地址编号, '') AS 卖家收货地址编号, '' AS 邮费承担方
FROM 问题单 q LEFT JOIN 店铺 s ON s.店铺编号 = q.店铺编号
LEFT JOIN 卖家退货地址 a ON a.退货地址编号 = (SELECT MIN(退货地址编号) FROM 卖家退货地址 WHERE 店铺编号 = q.店铺编号)
WHERE q.平台类型 = '天猫' AND q.售后类型 = '换货' AND q.单据来源 = '线上下载' AND q.单据状态 IN ('未处理', '处理中')
  AND q.退货状态 = '待处理' AND q.退款状态 = '待处理' AND IFNULL(q.线上状态, '') NOT IN ('卖家拒绝退款', '退款关闭', '退款成功')
ORDER BY q.申请时间, q.问题单编号;
