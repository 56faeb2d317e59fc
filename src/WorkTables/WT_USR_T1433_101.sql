-- WT_USR_T1433_101 主界面查询条件（QuestionSerchBll.GetQueryCondition → MainSerchView.InitCondition）
-- 参数：wfpuser。结果 T1..T12，见各行注释。
SELECT name, value FROM 字典 WHERE 类别 = '售后类型' ORDER BY 排序;          -- T1 售后类型
SELECT name, value FROM 字典 WHERE 类别 = '线上状态' ORDER BY 排序;          -- T2 线上状态
SELECT 店铺编号 AS objname, 店铺名称 AS objjc FROM 店铺 ORDER BY 店铺编号;   -- T3 店铺
SELECT name, value FROM 字典 WHERE 类别 = '条件' ORDER BY 排序;              -- T4 条件
SELECT name, value FROM 字典 WHERE 类别 = '单据来源' ORDER BY 排序;          -- T5 订单来源
SELECT name, value FROM 字典 WHERE 类别 = '退货状态' ORDER BY 排序;          -- T6 退货状态
SELECT name, value FROM 字典 WHERE 类别 = '时间类型' ORDER BY 排序;          -- T7 时间类型
SELECT TC1603, TC1604, TC1605, TB0234 FROM 自定义字段定义 ORDER BY TC1603;   -- T8 自定义字段
SELECT MAX(CASE 设置项 WHEN '是否开启sn' THEN 值 END) AS 是否开启sn,          -- T9 SN码、批次开关
       MAX(CASE 设置项 WHEN '是否开启批次' THEN 值 END) AS 是否开启批次
FROM 系统设置;
SELECT name AS objjc FROM 字典 WHERE 类别 = '额外退款类型' ORDER BY 排序;    -- T10 额外退款类型
SELECT name, value FROM 字典 WHERE 类别 = '明细类型' ORDER BY 排序;          -- T11 明细类型（退换补）
SELECT name, value FROM 字典 WHERE 类别 = '是否完成退款' ORDER BY 排序;      -- T12 同意状态
