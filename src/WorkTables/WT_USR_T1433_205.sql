-- WT_USR_T1433_205 同意退货的卖家退货地址与接口信息（AgreeReturnGoodsBll.QueryAgreeReturnGoods ← SellerAddress）
-- 参数：问题单号、wfpuser。
-- 可同意退货（同 Common.CheckButtonEnable 的 barAgreeToReturn）：单据状态 未处理/处理中，退货状态、退款状态 待处理；店铺有退货地址。
-- 结果：T1 店铺的卖家退货地址（卖家退货地址, 退货地址编号）；T2 接口信息一行（退款编号 = 外部平台售后单号，店铺与接口凭证；
--       平台类型、卖家退货地址、卖家收货地址编号、主帐号 由客户端填写）；不能同意退货时另有 T3 msg。
CREATE TEMP TABLE 原因 AS
SELECT CASE WHEN q.问题单编号 IS NULL THEN '问题单不存在'
            WHEN q.单据状态 NOT IN ('未处理', '处理中') THEN '单据状态为' || q.单据状态 || '，不能同意退货'
            WHEN q.退货状态 <> '待处理' OR q.退款状态 <> '待处理'
                THEN '问题单已处理（退货状态' || q.退货状态 || '，退款状态' || q.退款状态 || '），不能同意退货'
            WHEN NOT EXISTS (SELECT 1 FROM 卖家退货地址 a WHERE a.店铺编号 = q.店铺编号) THEN '店铺没有卖家退货地址，请先维护' END AS msg
FROM (SELECT 1) LEFT JOIN 问题单 q ON q.问题单编号 = @问题单号;

SELECT a.卖家退货地址, a.退货地址编号
FROM 问题单 q JOIN 卖家退货地址 a ON a.店铺编号 = q.店铺编号
WHERE q.问题单编号 = @问题单号 ORDER BY a.退货地址编号;

SELECT q.外部平台售后单号 AS 退款编号, q.问题单编号, q.退款版本号, q.平台类型, q.店铺编号, s.账号, s.AppKey, s.AppSecret, s.SessionKey,
       '' AS 卖家退货地址, '' AS 卖家收货地址编号, '' AS 主帐号
FROM 问题单 q LEFT JOIN 店铺 s ON s.店铺编号 = q.店铺编号
WHERE q.问题单编号 = @问题单号;

SELECT 'SELECT msg FROM 原因' AS EXEC FROM 原因 WHERE msg IS NOT NULL;
