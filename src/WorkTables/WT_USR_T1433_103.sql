-- WT_USR_T1433_103 问题单分页查询（QuestionSerchBll.GetQuestionList ← MainSerchView.SerchQuestion）
-- 参数：售后类型、退货状态、同意状态（文本）；线上状态、单据来源（值）；空或“全部”为不限。
--   店铺：店铺编号逗号列表，空为不限。时间类型（申请时间|付款时间|超时时间|退货到货时间）与 开始时间、结束时间。
--   条件 + 值：按 条件 所指的列精确匹配 值（收货人、手机号 可为密文，BLL 未找到时以密文重查）；值 为空不限。
--   退货阶段：待寄回（无退回快递单号）| 已寄回（有单号未到货）| 已到货；空或“全部”不限。
--   SYSPageRows、SYSPageIndex 分页（页号从 1 起）；条数、wfpuser 不参与筛选。
-- 结果：T1 问题单，T2 sysrowscount、SYSPageSizeList，T3 本页问题单的明细，T4 显示自定义设置，T5 收货后退款。
CREATE TEMP TABLE 命中 AS
SELECT q.问题单编号 FROM 问题单 q
WHERE (IFNULL(@售后类型, '') IN ('', '全部') OR q.售后类型 = @售后类型)
  AND (IFNULL(@退货状态, '') IN ('', '全部') OR q.退货状态 = @退货状态)
  AND (IFNULL(@同意状态, '') IN ('', '全部') OR q.同意退款状态 = @同意状态)
  AND (IFNULL(@线上状态, '') IN ('', '全部') OR q.线上状态 = @线上状态)
  AND (IFNULL(@单据来源, '') IN ('', '全部') OR q.单据来源 = @单据来源)
  AND (IFNULL(@店铺, '') = '' OR instr(',' || @店铺 || ',', ',' || q.店铺编号 || ',') > 0)
  AND (IFNULL(@时间类型, '') IN ('', '全部')
       OR CASE @时间类型 WHEN '申请时间' THEN q.申请时间 WHEN '付款时间' THEN q.付款时间
                         WHEN '超时时间' THEN q.超时时间 WHEN '退货到货时间' THEN q.退货到货时间 END
          BETWEEN @开始时间 AND @结束时间)
  AND (IFNULL(@值, '') = ''
       OR CASE @条件 WHEN '问题单编号' THEN q.问题单编号 WHEN '外部平台单号' THEN q.外部平台单号
                     WHEN '外部平台售后单号' THEN q.外部平台售后单号 WHEN '订单编号' THEN q.订单编号
                     WHEN '买家ID' THEN q.买家ID WHEN '收货人' THEN q.收货人 WHEN '手机号' THEN q.手机
                     WHEN '退回快递单号' THEN q.退回快递单号 WHEN '寄出快递单号' THEN q.寄出快递单号 END = trim(@值)
       OR @条件 = '条形码' AND EXISTS (SELECT 1 FROM 问题单明细 d WHERE d.问题单编号 = q.问题单编号 AND d.条形码 = trim(@值)))
  AND (IFNULL(@退货阶段, '') IN ('', '全部')
       OR @退货阶段 = '待寄回' AND IFNULL(q.退回快递单号, '') = ''
       OR @退货阶段 = '已寄回' AND IFNULL(q.退回快递单号, '') <> '' AND IFNULL(q.退货到货时间, '') = ''
       OR @退货阶段 = '已到货' AND IFNULL(q.退货到货时间, '') <> '')
ORDER BY q.申请时间 DESC, q.问题单编号 DESC;

CREATE TEMP TABLE 本页 AS
SELECT 问题单编号 FROM 命中 ORDER BY rowid
LIMIT CAST(@SYSPageRows AS INTEGER) OFFSET (CAST(@SYSPageIndex AS INTEGER) - 1) * CAST(@SYSPageRows AS INTEGER);

-- T1 问题单，其后每个自定义字段一列（列名 TC1604，值为 自定义字段值）
CREATE TEMP TABLE 问题单页 AS
SELECT q.问题单编号, q.提示, q.外部平台单号, q.外部平台售后单号, IFNULL(s.店铺名称, q.店铺编号) AS 店铺, q.买家ID, q.退货原因,
       q.售后类型, q.退款状态, q.退货状态, q.是否同意退货, q.付款时间, q.申请时间, q.超时时间,
       q.寄出快递公司, q.寄出快递单号, q.退回快递公司, q.退回快递单号, q.导入标记,
       printf('%.4f', q.退款总金额) AS 退款总金额, printf('%.4f', q.申请退款总金额) AS 申请退款总金额,
       printf('%.4f', q.实际退款总金额) AS 实际退款总金额, printf('%.4f', q.退货净重合计) AS 退货净重合计,
       printf('%.4f', q.退运费) AS 退运费, q.售后备注, q.买家退货留言, q.线上状态, q.单据状态, q.单据来源, q.平台类型,
       q.退款版本号, q.审核状态, q.仓库编号 AS AC0016, q.订单编号 AS AC0018, q.退货到货时间,
       q.额外退款类型, printf('%.4f', q.额外退款金额) AS 额外退款金额, q.额外退款说明, q.分销商编号 AS 分销商账号,
       q.买家地址, q.换货地址, q.客服备注, q.内部便签
FROM 本页 p JOIN 问题单 q ON q.问题单编号 = p.问题单编号 LEFT JOIN 店铺 s ON s.店铺编号 = q.店铺编号
ORDER BY p.rowid;
SELECT 'SELECT t.*' || IFNULL(group_concat(', (SELECT 值 FROM 自定义字段值 z WHERE z.问题单编号 = t.问题单编号 AND z.TC1603 = '''
       || TC1603 || ''') AS "' || TC1604 || '"', ''), '') || ' FROM 问题单页 t ORDER BY t.rowid' AS EXEC
FROM 自定义字段定义;

-- T2 分页
SELECT (SELECT COUNT(*) FROM 命中) AS sysrowscount, '20,50,100,200' AS SYSPageSizeList;

-- T3 本页问题单的明细（列序同 WT_USR_T1433_105 查询类型=0）
SELECT v.* FROM 问题单明细列表 v JOIN 本页 p ON p.问题单编号 = v.问题单编号 ORDER BY p.rowid, v.Objid;

-- T4 显示自定义设置，T5 收货后退款
SELECT IFNULL((SELECT 值 FROM 系统设置 WHERE 设置项 = '显示自定义设置'), '0') AS 显示自定义设置;
SELECT IFNULL((SELECT 值 FROM 系统设置 WHERE 设置项 = '收货后退款'), '0') AS 收货后退款;
