-- WT_USR_T1433_105 一张问题单的各页（QuestionSerchBll.GetQuestionDetailList ← MainSerchView.RefreshDetail、tabControl1 换页）
-- 参数：问题单号、查询类型、买家ID（查询类型=3）、wfpuser。
-- 结果按 查询类型：0 T1 问题单明细（列序同 WT_USR_T1433_103 T3，客户端按 ItemArray 复制）；
--   1 T1 原单（原订单编号 …，含 原手机、加密手机，客户端移除），T2 原单明细（订单编号 为筛选键）；
--   2 T1 操作日志（WT_USR_T1433_62、110、116 等写入）；3 T1 该买家的其他问题单。
CREATE TEMP TABLE 明细 AS
SELECT v.* FROM 问题单明细列表 v WHERE v.问题单编号 = @问题单号 ORDER BY v.Objid;

CREATE TEMP TABLE 原单 AS
SELECT o.订单编号 AS 原订单编号, o.外部平台单号, IFNULL(s.店铺名称, o.店铺编号) AS 店铺, o.买家ID, o.收货人,
       CASE WHEN length(o.手机) = 11 THEN substr(o.手机, 1, 3) || '****' || substr(o.手机, 8) ELSE o.手机 END AS 手机,
       o.买家地址, o.付款日期, o.发货时间, o.快递单号, o.订单状态, o.客服备注, o.手机 AS 原手机, o.手机 AS 加密手机
FROM 问题单 q JOIN 订单 o ON o.订单编号 = q.订单编号 LEFT JOIN 店铺 s ON s.店铺编号 = o.店铺编号
WHERE q.问题单编号 = @问题单号;

CREATE TEMP TABLE 原单明细 AS
SELECT d.订单编号, d.产品编号, d.条形码, d.网店品名, d.软件品名, d.软件规格, d.是否套装, d.订货数量,
       printf('%.4f', d.成交单价) AS 成交单价, printf('%.4f', d.成交金额) AS 成交金额
FROM 订单明细 d JOIN 原单 o ON o.原订单编号 = d.订单编号 ORDER BY d.rowid;

CREATE TEMP TABLE 日志 AS
SELECT 操作时间, 操作人, 操作类型, 操作内容 FROM 操作日志 WHERE 问题单编号 = @问题单号 ORDER BY Objid;

CREATE TEMP TABLE 相关 AS
SELECT q.问题单编号, q.售后类型, q.单据状态, q.退货状态, q.退款状态, printf('%.4f', q.退款总金额) AS 退款总金额,
       q.外部平台单号, IFNULL(s.店铺名称, q.店铺编号) AS 店铺, q.申请时间, q.售后备注
FROM 问题单 q LEFT JOIN 店铺 s ON s.店铺编号 = q.店铺编号
WHERE q.买家ID = @买家ID AND @买家ID <> '' AND q.问题单编号 <> @问题单号 ORDER BY q.申请时间 DESC;

SELECT CASE @查询类型 WHEN '0' THEN 'SELECT * FROM 明细'
                      WHEN '1' THEN 'SELECT * FROM 原单; SELECT * FROM 原单明细'
                      WHEN '2' THEN 'SELECT * FROM 日志'
                      WHEN '3' THEN 'SELECT * FROM 相关' END AS EXEC;
