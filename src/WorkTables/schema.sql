-- 售后管理 数据库结构（SQLite）：数据服务替身在数据库文件不存在时执行本文件建库。
-- 列名与调用方所用名称一致；日期为文本 'yyyy-MM-dd HH:mm:ss'；金额为 REAL。
-- 只含固定列表、系统设置与按钮权限，不含业务数据（订单、店铺、产品、问题单由使用者自行录入）。

-- ===================== 问题单 =====================
CREATE TABLE 问题单 (
    问题单编号 TEXT PRIMARY KEY,
    订单编号 TEXT,               -- 结果中为 AC0018
    仓库编号 TEXT,               -- 结果中为 AC0016
    店铺编号 TEXT,
    外部平台单号 TEXT,
    外部平台售后单号 TEXT,       -- 即 退款编号
    退款版本号 TEXT,
    分销商编号 TEXT,             -- 结果中为 分销商账号
    快递编号 TEXT,
    寄出快递公司 TEXT,
    寄出快递单号 TEXT,           -- 新建时的 快递单号
    空白单单号 TEXT,
    买家ID TEXT,
    收货人 TEXT,                 -- 可为密文（SecurityUtil.Encrypt）
    手机 TEXT,                   -- 可为密文（SecurityUtil.Encrypt）
    买家地址 TEXT,
    换货地址 TEXT,
    售后类型 TEXT,               -- 退货退款 | 仅退款 | 换货 | 补发
    单据来源 TEXT,               -- 手工创建 | 线上下载
    平台类型 TEXT,               -- 天猫 | 淘宝 | 有赞 | 阿里巴巴
    退货原因 TEXT,
    单据状态 TEXT DEFAULT '未处理',  -- 未处理 | 处理中 | 已完成 | 作废
    退货状态 TEXT DEFAULT '待处理',  -- 字典 退货状态
    退款状态 TEXT DEFAULT '待处理',  -- 待处理 | 已同意退款 | 已拒绝退款
    线上状态 TEXT,               -- 字典 线上状态
    是否同意退货 TEXT DEFAULT '否',
    审核状态 TEXT DEFAULT '未审核',  -- 未审核 | 已审核 | 审核失败
    审核失败原因 TEXT,
    同意退款状态 TEXT DEFAULT '未同意', -- 未同意 | 同意退款 | 获取验证码失败
    同意退款失败原因 TEXT,
    是否拒绝成功 TEXT,
    拒绝说明 TEXT,
    拒绝失败原因 TEXT,
    导入标记 TEXT,
    提示 TEXT,
    付款时间 TEXT,               -- 新建时的 付款日期
    申请时间 TEXT DEFAULT (datetime('now', 'localtime')),
    超时时间 TEXT,
    退货到货时间 TEXT,
    退回快递公司 TEXT,
    退回快递单号 TEXT,
    寄件人 TEXT,
    寄件人手机 TEXT,
    卖家退货地址 TEXT,
    退货地址编号 TEXT,
    邮费承担方 TEXT,             -- 1 买家 | 0 卖家
    退款总金额 REAL DEFAULT 0,   -- 新建时的 卖家应退金额
    申请退款总金额 REAL DEFAULT 0,
    实际退款总金额 REAL DEFAULT 0,
    退货净重合计 REAL DEFAULT 0,
    退运费 REAL DEFAULT 0,
    额外退款类型 TEXT,
    额外退款金额 REAL DEFAULT 0,
    额外退款说明 TEXT,
    售后备注 TEXT,               -- 新建时的 备注
    客服备注 TEXT,
    内部便签 TEXT,
    买家退货留言 TEXT,
    问题处理人 TEXT,
    创建人 TEXT,
    修改时间 TEXT
);

CREATE TABLE 问题单明细 (
    Objid INTEGER PRIMARY KEY AUTOINCREMENT,
    问题单编号 TEXT NOT NULL,
    退换补 TEXT NOT NULL,        -- 退 | 换 | 补
    订单编号 TEXT,
    产品唯一标识 TEXT,           -- 来源订单明细
    唯一值 TEXT,                 -- Md5
    产品编号 TEXT,
    产品名称 TEXT,
    网店品名 TEXT,
    软件规格 TEXT,
    条形码 TEXT,
    备用条码 TEXT,
    是否套装 TEXT DEFAULT '单品', -- 单品 | 套装 | 套装单品
    订货数量 INTEGER DEFAULT 0,
    申请退换补数量 INTEGER DEFAULT 0,
    实退到货数量 INTEGER DEFAULT 0,
    正品数量 INTEGER DEFAULT 0,
    次品数量 INTEGER DEFAULT 0,
    正品仓 TEXT,                 -- 仓库编号
    次品仓 TEXT,
    正品库位编号 TEXT,
    次品库位编号 TEXT,
    成交单价 REAL DEFAULT 0,
    申请退款金额 REAL DEFAULT 0,
    实际退款金额 REAL DEFAULT 0,
    建议退款金额 REAL DEFAULT 0,
    成本价 REAL DEFAULT 0,
    产品问题类型 TEXT,
    产品售后备注 TEXT,
    售后图片URL TEXT,
    商品URL TEXT,
    SN码 TEXT,
    批次 TEXT,
    生产日期 TEXT,
    补货状态 TEXT                -- 空白单关联标记 A | B
);
CREATE INDEX 问题单明细_问题单 ON 问题单明细 (问题单编号);

-- 自定义字段：定义与各问题单的值
CREATE TABLE 自定义字段定义 (
    TC1603 TEXT PRIMARY KEY,     -- 字段键（保存时的参数名）
    TC1604 TEXT,                 -- 标题（列名）
    TC1605 TEXT,                 -- 下拉字典：字典.类别
    TB0234 TEXT DEFAULT 'False'  -- True 为下拉
);
CREATE TABLE 自定义字段值 (
    问题单编号 TEXT,
    TC1603 TEXT,
    值 TEXT,
    PRIMARY KEY (问题单编号, TC1603)
);

-- 操作日志（WT_USR_T1433_62 等写入）
CREATE TABLE 操作日志 (
    Objid INTEGER PRIMARY KEY AUTOINCREMENT,
    问题单编号 TEXT,
    操作类型 TEXT,               -- 同意退款 | 同意收货 | 同意换货 | 同意退货 | 拒绝… | 修改 | 作废 | 新增明细 | 删除明细 …
    操作内容 TEXT,
    是否成功 TEXT,
    描述 TEXT,
    原始返回结果 TEXT,
    操作人 TEXT,
    操作时间 TEXT DEFAULT (datetime('now', 'localtime'))
);

-- ===================== 订单 =====================
CREATE TABLE 订单 (
    订单编号 TEXT PRIMARY KEY,
    外部平台单号 TEXT,
    店铺编号 TEXT,
    仓库编号 TEXT,
    快递编号 TEXT,
    快递单号 TEXT,
    收货人 TEXT,                 -- 可为密文
    手机 TEXT,                   -- 可为密文
    买家ID TEXT,
    买家地址 TEXT,
    付款日期 TEXT,
    发货时间 TEXT,
    分销商编号 TEXT,
    客服备注 TEXT,
    订单状态 TEXT
);

CREATE TABLE 订单明细 (
    产品唯一标识 TEXT PRIMARY KEY,
    订单编号 TEXT NOT NULL,
    套装产品唯一标识 TEXT,       -- 套装单品所属的套装行
    产品编号 TEXT,
    条形码 TEXT,
    备用条码 TEXT,
    网店品名 TEXT,
    软件品名 TEXT,
    软件规格 TEXT,
    是否套装 TEXT DEFAULT '单品', -- 单品 | 套装 | 套装单品
    订货数量 INTEGER DEFAULT 0,
    成交单价 REAL DEFAULT 0,
    成交金额 REAL DEFAULT 0,
    销售价 REAL DEFAULT 0,
    折扣 REAL DEFAULT 100        -- %，整单最低折扣取其最小值
);
CREATE INDEX 订单明细_订单 ON 订单明细 (订单编号);

-- ===================== 店铺、地址、产品、仓库 =====================
CREATE TABLE 店铺 (
    店铺编号 TEXT PRIMARY KEY,
    店铺名称 TEXT,
    平台类型 TEXT,               -- 天猫 | 淘宝 | 有赞 | 阿里巴巴
    网店平台 TEXT,
    所属平台 TEXT,
    账号 TEXT,                   -- 平台卖家账号
    AppKey TEXT,
    AppSecret TEXT,
    SessionKey TEXT
);

CREATE TABLE 卖家退货地址 (
    退货地址编号 TEXT PRIMARY KEY,
    店铺编号 TEXT,
    卖家退货地址 TEXT
);

CREATE TABLE 产品 (
    条形码 TEXT PRIMARY KEY,
    产品编号 TEXT,
    产品名称 TEXT,
    软件规格 TEXT,
    备用条形码 TEXT,
    是否套装 TEXT DEFAULT '单品',
    销售价 REAL DEFAULT 0,
    成本价 REAL DEFAULT 0,
    净重 REAL DEFAULT 0,
    产品图片 TEXT                -- URL
);

CREATE TABLE 仓库 (
    仓库编号 TEXT PRIMARY KEY,
    仓库名称 TEXT
);
CREATE TABLE 库位 (
    库位编号 TEXT PRIMARY KEY,
    仓库编号 TEXT,
    库位名称 TEXT
);
CREATE TABLE 条码库存 (
    仓库编号 TEXT,
    条形码 TEXT,
    数量 INTEGER DEFAULT 0,
    在途数量 INTEGER DEFAULT 0,
    备货ID INTEGER DEFAULT 0
);

-- ===================== 收货：空白单、退货入库单、补货单 =====================
CREATE TABLE 空白单 (
    空白单单号 TEXT PRIMARY KEY,
    退回快递单号 TEXT,
    退回快递公司 TEXT,
    寄件人 TEXT,
    寄件人手机 TEXT,
    买家ID TEXT,
    外部平台单号 TEXT,
    状态 TEXT DEFAULT '未关联',   -- 未关联 | 已关联
    创建时间 TEXT DEFAULT (datetime('now', 'localtime'))
);
CREATE TABLE 空白单明细 (
    Objid INTEGER PRIMARY KEY AUTOINCREMENT,
    空白单单号 TEXT NOT NULL,
    条形码 TEXT,
    产品名称 TEXT,
    软件规格 TEXT,
    退货到货数量 INTEGER DEFAULT 0,
    正品数量 INTEGER DEFAULT 0,
    正品仓 TEXT,
    次品数量 INTEGER DEFAULT 0,
    次品仓 TEXT
);

CREATE TABLE 退货入库单 (
    退货单号 TEXT PRIMARY KEY,
    问题单编号 TEXT,
    空白单单号 TEXT,
    收货类型 TEXT DEFAULT '正常收货',
    操作人 TEXT,
    入库时间 TEXT DEFAULT (datetime('now', 'localtime'))
);
CREATE TABLE 退货入库单明细 (
    Objid INTEGER PRIMARY KEY AUTOINCREMENT,
    退货单号 TEXT NOT NULL,
    问题单明细Objid INTEGER,
    条形码 TEXT,
    正品数量 INTEGER DEFAULT 0,
    次品数量 INTEGER DEFAULT 0,
    正品仓 TEXT,
    次品仓 TEXT,
    正品库位编号 TEXT,
    次品库位编号 TEXT,
    批次 TEXT,
    生产日期 TEXT,
    SN码 TEXT
);

CREATE TABLE 补货单 (
    补货单号 TEXT PRIMARY KEY,
    问题单编号 TEXT,
    订单编号 TEXT,
    仓库编号 TEXT,
    状态 TEXT DEFAULT 'A',       -- A 未处理
    主管 TEXT,
    售后人员 TEXT,
    创建时间 TEXT DEFAULT (datetime('now', 'localtime'))
);
CREATE TABLE 补货单明细 (
    Objid INTEGER PRIMARY KEY AUTOINCREMENT,
    补货单号 TEXT NOT NULL,
    条形码 TEXT,
    补货数量 INTEGER DEFAULT 0,
    备货数量 INTEGER DEFAULT 0,
    在途数量 INTEGER DEFAULT 0
);

-- ===================== 设置、字典、权限 =====================
CREATE TABLE 系统设置 (
    设置项 TEXT PRIMARY KEY,
    值 TEXT
);
INSERT INTO 系统设置 (设置项, 值) VALUES
    ('是否开启sn', '0'),
    ('是否开启批次', '0'),
    ('显示自定义设置', '1'),     -- WT_USR_T1433_103 T4
    ('收货后退款', '0'),         -- WT_USR_T1433_103 T5：须收到退货才可退款
    ('运费垫付', '0');           -- WT_USR_T1433_64：1 显示邮费承担方

-- 固定列表：(类别, name, value)；自定义字段的下拉字典也放在这里，类别 = TC1605
CREATE TABLE 字典 (
    类别 TEXT NOT NULL,
    name TEXT NOT NULL,
    value TEXT NOT NULL,
    排序 INTEGER DEFAULT 0,
    PRIMARY KEY (类别, name)
);
INSERT INTO 字典 (类别, name, value, 排序) VALUES
    ('售后类型', '全部', '全部', 0), ('售后类型', '退货退款', '退货退款', 1), ('售后类型', '仅退款', '仅退款', 2),
    ('售后类型', '换货', '换货', 3), ('售后类型', '补发', '补发', 4),
    ('线上状态', '全部', '全部', 0), ('线上状态', '等待卖家同意', '等待卖家同意', 1),
    ('线上状态', '等待买家退货', '等待买家退货', 2), ('线上状态', '等待卖家确认收货', '等待卖家确认收货', 3),
    ('线上状态', '卖家拒绝退款', '卖家拒绝退款', 4), ('线上状态', '退款关闭', '退款关闭', 5),
    ('线上状态', '退款成功', '退款成功', 6),
    ('条件', '问题单编号', '问题单编号', 0), ('条件', '外部平台单号', '外部平台单号', 1),
    ('条件', '外部平台售后单号', '外部平台售后单号', 2), ('条件', '订单编号', '订单编号', 3),
    ('条件', '买家ID', '买家ID', 4), ('条件', '收货人', '收货人', 5), ('条件', '手机号', '手机号', 6),
    ('条件', '退回快递单号', '退回快递单号', 7), ('条件', '寄出快递单号', '寄出快递单号', 8),
    ('条件', '条形码', '条形码', 9),
    ('单据来源', '全部', '全部', 0), ('单据来源', '手工创建', '手工创建', 1), ('单据来源', '线上下载', '线上下载', 2),
    ('退货状态', '全部', '全部', 0), ('退货状态', '待处理', '待处理', 1), ('退货状态', '已同意退货', '已同意退货', 2),
    ('退货状态', '已拒绝退货', '已拒绝退货', 3), ('退货状态', '部分收货', '部分收货', 4),
    ('退货状态', '已收货', '已收货', 5), ('退货状态', '已拒绝收货', '已拒绝收货', 6),
    ('时间类型', '全部', '全部', 0), ('时间类型', '申请时间', '申请时间', 1), ('时间类型', '付款时间', '付款时间', 2),
    ('时间类型', '超时时间', '超时时间', 3), ('时间类型', '退货到货时间', '退货到货时间', 4),
    ('是否完成退款', '全部', '全部', 0), ('是否完成退款', '未同意', '未同意', 1),
    ('是否完成退款', '同意退款', '同意退款', 2), ('是否完成退款', '获取验证码失败', '获取验证码失败', 3),
    ('明细类型', '退', '退', 1), ('明细类型', '换', '换', 2), ('明细类型', '补', '补', 3),
    ('额外退款类型', '运费补偿', '运费补偿', 1), ('额外退款类型', '差价补偿', '差价补偿', 2),
    ('额外退款类型', '质量补偿', '质量补偿', 3), ('额外退款类型', '其他', '其他', 4),
    ('退货原因', '七天无理由退换货', '七天无理由退换货', 1), ('退货原因', '质量问题', '质量问题', 2),
    ('退货原因', '发错货', '发错货', 3), ('退货原因', '少件/漏发', '少件/漏发', 4),
    ('退货原因', '不喜欢/效果不好', '不喜欢/效果不好', 5), ('退货原因', '其他', '其他', 6),
    ('拒绝原因', '买家未退货', '1', 1), ('拒绝原因', '退回商品影响二次销售', '2', 2),
    ('拒绝原因', '买家要求不合理', '3', 3), ('拒绝原因', '其他', '4', 4);

-- 按钮权限：用户、窗体编号、按钮名称（按钮字段名）
CREATE TABLE 按钮权限 (
    用户 TEXT NOT NULL,
    窗体编号 TEXT NOT NULL,
    按钮名称 TEXT NOT NULL,
    PRIMARY KEY (用户, 窗体编号, 按钮名称)
);
INSERT INTO 按钮权限 (用户, 窗体编号, 按钮名称) VALUES
    ('admin', 'WF_USR_T1433', 'bbiAdd'), ('admin', 'WF_USR_T1433', 'barAgreeToReturn'),
    ('admin', 'WF_USR_T1433', 'barRefuseToReturn'), ('admin', 'WF_USR_T1433', 'barAgreeToRefund'),
    ('admin', 'WF_USR_T1433', 'barRefuseToRefund'), ('admin', 'WF_USR_T1433', 'barReturnGoods'),
    ('admin', 'WF_USR_T1433', 'barCancel'), ('admin', 'WF_USR_T1433', 'barButtonItem1'),
    ('admin', 'WF_USR_T1433', 'barExtraRefunds'), ('admin', 'WF_USR_T1433', 'barRefuseReceive'),
    ('admin', 'WF_USR_T1433', 'barBatchChangeGoods');

-- ===================== 视图 =====================
-- 问题单明细的显示列：WT_USR_T1433_103 T3 与 WT_USR_T1433_105（查询类型=0）T1 都按此列序输出（客户端按 ItemArray 复制）
CREATE VIEW 问题单明细列表 AS
SELECT d.问题单编号, d.Objid, d.退换补, d.产品编号, d.产品名称, d.产品名称 AS 软件品名, d.软件规格, d.条形码, d.备用条码,
       d.产品唯一标识, d.是否套装, d.订货数量, d.申请退换补数量, d.实退到货数量,
       CASE WHEN d.退换补 = '退' THEN d.订货数量 - d.申请退换补数量 END AS 可退数量,
       printf('%.4f', d.成交单价) AS 成交单价, printf('%.4f', d.申请退款金额) AS 申请退款金额,
       printf('%.4f', d.实际退款金额) AS 实际退款金额, printf('%.4f', d.建议退款金额) AS 建议退款金额,
       d.正品数量, d.次品数量, d.正品仓, d.次品仓,
       printf('%.4f', IFNULL(p.净重, 0) * d.申请退换补数量) AS 净重,
       d.产品问题类型, d.产品售后备注, d.售后图片URL, IFNULL(p.产品图片, '') AS 产品图片, d.SN码, d.批次, d.生产日期
FROM 问题单明细 d LEFT JOIN 产品 p ON p.条形码 = d.条形码;
