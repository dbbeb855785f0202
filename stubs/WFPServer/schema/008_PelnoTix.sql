-- 007 local database, 008 POS (收银) and 011 packing station (包装台): the master data the sync
-- copies into the local database (tables named POS_* hold the code-named columns of the local
-- tables; products, shops and orders are the account's own 产品, 店铺, 订单), customers with a
-- prepaid balance and password, pay ways, salespeople, receipt templates, shortcuts, parameters,
-- packers and packaging materials; users whose log-in names carry the role markers 008 tests
-- (zendazo_a admin, zendazo_b cashier, zendazo_c distributor).
INSERT INTO SYS_USER VALUES ('demo', 'zendazo_a01', 'a123', '店长', 'a01@example.com');
INSERT INTO SYS_USER VALUES ('demo', 'zendazo_b01', 'b123', '收银员', 'b01@example.com');
INSERT INTO SYS_USER VALUES ('demo', 'zendazo_c01', 'c123', '分销商', 'c01@example.com');
INSERT INTO SYS_USER VALUES ('demo', 'pack01', 'p123', '包装员', 'pack01@example.com');

ALTER TABLE 产品 ADD COLUMN 分类 TEXT DEFAULT 'C01';
ALTER TABLE 产品 ADD COLUMN 拼音码 TEXT DEFAULT '';
ALTER TABLE 产品 ADD COLUMN 重量 REAL DEFAULT 0.5;
UPDATE 产品 SET 拼音码 = CASE 产品编号 WHEN 'P001' THEN 'cmtx' WHEN 'P002' THEN 'nzk' ELSE 'fbx' END;

CREATE TABLE POS_分销商 (objid INTEGER PRIMARY KEY, rowver INTEGER, EC0139 TEXT, ac0001 TEXT, EC0150 TEXT, AD0552 TEXT, AD0501 TEXT, EC0514 TEXT, AM0001 REAL, AM0002 REAL, 密码 TEXT);
INSERT INTO POS_分销商 VALUES (1, 1, 'FX001', 'zendazo_c01', '华东分销', 'FL1', 'D1', '13800000001', 0, 500, '8888');
CREATE TABLE POS_分销商分类 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, objjc TEXT);
INSERT INTO POS_分销商分类 VALUES (1, 1, 'FL1', '线下分销');
CREATE TABLE POS_员工分销商权限 (objid INTEGER PRIMARY KEY, rowver INTEGER, TC0011 TEXT, EC0139 TEXT);
CREATE TABLE POS_品牌等级对照 (objid INTEGER PRIMARY KEY, rowver INTEGER, AD0506 TEXT, AD0502 TEXT);
CREATE TABLE POS_无权品牌 (objid INTEGER PRIMARY KEY, rowver INTEGER, AD0506 TEXT, ec0139 TEXT);
CREATE TABLE POS_分销商等级 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, objjc TEXT);
INSERT INTO POS_分销商等级 VALUES (1, 1, 'D1', '一级分销');
CREATE TABLE POS_分销商仓库 (objid INTEGER PRIMARY KEY, rowver INTEGER, EC0139 TEXT, AC0016 TEXT);
CREATE TABLE POS_仓库 (objid INTEGER PRIMARY KEY, rowver INTEGER, TI0025 INTEGER, AC0016 TEXT, AC0017 TEXT, AB0007 TEXT, ED1000 TEXT);
INSERT INTO POS_仓库 VALUES (1, 1, 2, 'CK01', '门店仓', 'False', '310000');
INSERT INTO POS_仓库 VALUES (2, 2, 1, 'CK02', '总仓', 'False', '310000');
CREATE TABLE POS_仓库操作员 (objid INTEGER PRIMARY KEY, rowver INTEGER, AC0016 TEXT, TC0011 TEXT);
INSERT INTO POS_仓库操作员 VALUES (1, 1, 'CK01', 'zendazo_b01');
CREATE TABLE POS_快递公司 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, objjc TEXT);
INSERT INTO POS_快递公司 VALUES (1, 1, 'YTO', '圆通速递');
INSERT INTO POS_快递公司 VALUES (2, 2, 'SF', '顺丰速运');
CREATE TABLE POS_快递权限 (objid INTEGER PRIMARY KEY, rowver INTEGER, TC0011 TEXT, AD0006 TEXT);
INSERT INTO POS_快递权限 VALUES (1, 1, 'zendazo_c01', 'YTO');
CREATE TABLE POS_区运费 (objid INTEGER PRIMARY KEY, rowver INTEGER, AD0006 TEXT, AI0016 REAL, AI0017 REAL, AM0026 REAL, AM0027 REAL, runtype TEXT, TB0050 TEXT, TC0351 TEXT);
CREATE TABLE POS_区域划分 (objid INTEGER PRIMARY KEY, rowver INTEGER, TI0034 INTEGER, AD0005 TEXT, AD0002 TEXT);
CREATE TABLE POS_运费分段 (objid INTEGER PRIMARY KEY, rowver INTEGER, ti0034 INTEGER, ti0035 REAL, ti0036 REAL, ai0017 REAL, tm0039 REAL, tm0040 REAL);
CREATE TABLE POS_发票类型 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, objjc TEXT);
INSERT INTO POS_发票类型 VALUES (1, 1, 'PT', '普通发票');
CREATE TABLE POS_产品分类 (objid INTEGER PRIMARY KEY, rowver INTEGER, parentid INTEGER, Objname TEXT, Objjc TEXT, ac0016 TEXT, AI0520 TEXT);
INSERT INTO POS_产品分类 VALUES (1, 1, 0, 'C01', '服装鞋帽', 'CK01,CK02', '0');
CREATE TABLE POS_系统参数 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, objjc TEXT);
INSERT INTO POS_系统参数 VALUES (1, 1, '110504001', '实际数量');
INSERT INTO POS_系统参数 VALUES (2, 2, '110504002', '实物库存');
INSERT INTO POS_系统参数 VALUES (3, 3, '110504005', '0');
INSERT INTO POS_系统参数 VALUES (4, 4, '110509001', '1');
INSERT INTO POS_系统参数 VALUES (5, 5, '110509002', '1');
CREATE TABLE POS_客户类别 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, objjc TEXT);
INSERT INTO POS_客户类别 VALUES (1, 1, 'LB1', '零售会员');
CREATE TABLE POS_客户等级 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, objjc TEXT);
INSERT INTO POS_客户等级 VALUES (1, 1, 'VIP', '金卡会员');
INSERT INTO POS_客户等级 VALUES (2, 2, 'PT', '普通会员');
CREATE TABLE POS_客户分类权限 (objid INTEGER PRIMARY KEY, rowver INTEGER, TC0011 TEXT, 分类编号 TEXT);
CREATE TABLE POS_促销活动 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, objjc TEXT);
CREATE TABLE POS_促销产品 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, objjc TEXT);
CREATE TABLE POS_促销赠品 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, objjc TEXT);
CREATE TABLE POS_省市 (objid INTEGER PRIMARY KEY, rowver INTEGER, Objname TEXT, objjc TEXT);
INSERT INTO POS_省市 VALUES (1, 1, '310000', '上海市');
CREATE TABLE POS_公司信息 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, AM0043 REAL);
INSERT INTO POS_公司信息 VALUES (1, 1, '演示公司', 0.1);
CREATE TABLE POS_支付方式 (objid INTEGER PRIMARY KEY, rowver INTEGER, objname TEXT, objjc TEXT, EM0949 REAL, TN0030 REAL);
INSERT INTO POS_支付方式 VALUES (1, 1, 'xianjin', '现金', 0, 0);
INSERT INTO POS_支付方式 VALUES (2, 2, 'yhk', '银行卡', 0, 0);
INSERT INTO POS_支付方式 VALUES (3, 3, 'hhzf', '混合支付', 0, 0);
INSERT INTO POS_支付方式 VALUES (4, 4, 'cash', '预付款', 0, 0);
CREATE TABLE POS_分销商等级价格 (objid INTEGER PRIMARY KEY, rowver INTEGER, TC0013 TEXT, ad0502 TEXT, TM0044 REAL);
INSERT INTO POS_分销商等级价格 VALUES (1, 1, 'P001', 'D1', 45.0);
CREATE TABLE POS_客户等级价格 (objid INTEGER PRIMARY KEY, rowver INTEGER, TC0013 TEXT, TC0186 TEXT, TM0044 REAL);
INSERT INTO POS_客户等级价格 VALUES (1, 1, 'P001', 'VIP', 50.0);
INSERT INTO POS_客户等级价格 VALUES (2, 2, 'P002', 'VIP', 120.0);
INSERT INTO POS_客户等级价格 VALUES (3, 3, 'P003', 'VIP', 80.0);

-- Customers (WFPUSER_C1103): a prepaid balance (预付款余额) paid with the password 密码.
CREATE TABLE 客户 (客户编码 TEXT PRIMARY KEY, 客户名称 TEXT, 会员卡号 TEXT, 密码 TEXT, 客户收货人 TEXT, 客户类别 TEXT, 客户等级 TEXT,
    手机 TEXT, 联系电话 TEXT, 省 TEXT, 市 TEXT, 县区 TEXT, 收货地址 TEXT, 积分 REAL, 预付款余额 REAL, 邮编 TEXT, 买家ID TEXT, 所属经销商 TEXT);
INSERT INTO 客户 VALUES ('K001', '陈会员', 'VIP0001', '123456', '陈会员', 'LB1', 'VIP', '13900000001', '', '上海市', '上海市', '浦东新区', '世纪大道1号', 100, 500, '200120', 'buyer_k1', 'zendazo_c01');
INSERT INTO 客户 VALUES ('K002', '林顾客', 'PT0002', '654321', '林顾客', 'LB1', 'PT', '13900000002', '', '上海市', '上海市', '徐汇区', '漕溪路2号', 0, 20, '200030', 'buyer_k2', 'zendazo_c01');

-- Row versions, as SQL Server's rowversion: one counter for the database (行版本, above the versions
-- the seed rows carry) that every insert and update of a table with a rowver column raises into the
-- row's rowver (the store's triggers); the sync work tables (WT_USR_T0904_*) send the rows above the
-- local database's highest.
ALTER TABLE 产品 ADD COLUMN rowver INTEGER;
ALTER TABLE 店铺 ADD COLUMN rowver INTEGER;
ALTER TABLE 客户 ADD COLUMN rowver INTEGER;
UPDATE 产品 SET rowver = rowid;
UPDATE 店铺 SET rowver = rowid;
UPDATE 客户 SET rowver = rowid;
CREATE TABLE 行版本 (rowver INTEGER);
INSERT INTO 行版本 VALUES (100);

-- POS: salespeople, parameters (参数/参数值), shortcuts (键值 = the Keys value), receipt templates.
CREATE TABLE POS_营业员 (objname TEXT PRIMARY KEY);
INSERT INTO POS_营业员 VALUES ('zendazo_a01');
INSERT INTO POS_营业员 VALUES ('zendazo_b01');
CREATE TABLE POS_收银参数 (参数 TEXT PRIMARY KEY, 参数值 TEXT);
INSERT INTO POS_收银参数 VALUES ('混合支付是否输入用户密码', '0');
INSERT INTO POS_收银参数 VALUES ('改价小于原价', '0');
INSERT INTO POS_收银参数 VALUES ('pos是否打印', '1');
CREATE TABLE POS_快捷键 (热键 TEXT, 键值 INTEGER, 功能说明 TEXT);
INSERT INTO POS_快捷键 VALUES ('F2', 113, '收款');
INSERT INTO POS_快捷键 VALUES ('F3', 114, '搜产品');
INSERT INTO POS_快捷键 VALUES ('F4', 115, '挂单');
INSERT INTO POS_快捷键 VALUES ('F5', 116, '取单');
INSERT INTO POS_快捷键 VALUES ('F8', 119, '更新数据源');
-- The receipt template lives with 009's templates (打印模板): pos001 is the system's, pos001/<user> a user's own.
CREATE TABLE IF NOT EXISTS 打印模板 (模板编号 TEXT PRIMARY KEY, 模板名称 TEXT, 模板类型 TEXT, 模板内容 TEXT);
INSERT INTO 打印模板 VALUES ('pos001', 'pos模板', 'pos', '<Report PagePerRow="false">
  <Header>演示商店 收银小票
订单 [订单编号]  [下单时间]
收银员 [操作员]  会员 [客户名称]
</Header>
  <Detail>[产品名称] [规格]  [数量] x [单价] = [小计]</Detail>
  <Footer>合计 [订单金额]  优惠 [优惠金额]
支付 [支付方式] [实付金额]
</Footer>
</Report>
');

-- Orders paid at the till (订单) and their payments.
ALTER TABLE 订单 ADD COLUMN 客户编码 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 收银员 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 优惠金额 REAL DEFAULT 0;
CREATE TABLE 订单支付 (订单编号 TEXT, 支付方式 TEXT, 金额 REAL);
CREATE TABLE 订单号 (日期 TEXT PRIMARY KEY, 序号 INTEGER);

-- Packing station: packers, packaging materials, weights, outbound orders, error log.
CREATE TABLE 包装员 (UserName TEXT PRIMARY KEY, 职责 TEXT);
INSERT INTO 包装员 VALUES ('pack01', '包装员');
INSERT INTO 包装员 VALUES ('zendazo_b01', '包装员');
CREATE TABLE 包材 (产品明细编号 TEXT PRIMARY KEY, 仓库 TEXT, 包材条形码 TEXT, 包材名称 TEXT, 进货价 REAL, 销售价 REAL, 库存 INTEGER);
INSERT INTO 包材 VALUES ('BC01', 'CK02', '6970000000011', '小号纸箱', 1.2, 0, 200);
INSERT INTO 包材 VALUES ('BC02', 'CK02', '6970000000028', '气泡袋', 0.3, 0, 500);
ALTER TABLE 订单 ADD COLUMN 重量 REAL;
ALTER TABLE 订单 ADD COLUMN 称重员 TEXT;
ALTER TABLE 订单 ADD COLUMN 包装员 TEXT;
CREATE TABLE 称重记录 (订单编号 TEXT, 重量 REAL, 称重员 TEXT, 包装员 TEXT, 包材 TEXT, 时间 TEXT);
CREATE TABLE 包材出库 (出库单号 TEXT, 产品明细编号 TEXT, 仓库 TEXT, 数量 INTEGER, 操作员 TEXT, 时间 TEXT);
CREATE TABLE 包装错误 (UserName TEXT, 错误 TEXT, 订单编号 TEXT, 时间 TEXT);
