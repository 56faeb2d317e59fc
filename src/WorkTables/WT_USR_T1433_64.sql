-- WT_USR_T1433_64 是否开启运费垫付（AgreeRefundBll.GetSelectedPayFare ← SellerAddress，天猫）
-- 参数：无。结果：T1 Objjc（'1' 时显示邮费承担方）
SELECT IFNULL((SELECT 值 FROM 系统设置 WHERE 设置项 = '运费垫付'), '0') AS Objjc;
