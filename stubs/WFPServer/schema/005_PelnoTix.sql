-- 005 order inspection (验货): the order states it checks, the products' brand, specification
-- and backup barcodes, suits, the inspection lines of each order (filled on first load), the
-- inspection log (ranking), boxes and parameters; seed orders for each kind of scan and gate.

-- Order states; 订单.订单状态 is the payment state (付款状态).
ALTER TABLE 订单 ADD COLUMN 发货状态 TEXT DEFAULT '未发货';
ALTER TABLE 订单 ADD COLUMN 打印状态 TEXT DEFAULT '0';
ALTER TABLE 订单 ADD COLUMN 处理状态 TEXT DEFAULT '已确认';
ALTER TABLE 订单 ADD COLUMN 验货状态 TEXT DEFAULT '未验货';
ALTER TABLE 订单 ADD COLUMN 是否货到付款 TEXT DEFAULT 'false';
ALTER TABLE 订单 ADD COLUMN 是否开启强制验货 TEXT DEFAULT '0';
ALTER TABLE 订单 ADD COLUMN 订单类型 TEXT DEFAULT '普通订单';
ALTER TABLE 订单 ADD COLUMN 配送方式 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 支付方式 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 运费 REAL DEFAULT 0;
ALTER TABLE 订单 ADD COLUMN 配货员 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 验货人 TEXT;
ALTER TABLE 订单 ADD COLUMN 验货时间 TEXT;

-- An order line is a product (单品) or a suit (套装, 产品编号 is then the suit's number).
ALTER TABLE 订单明细 ADD COLUMN 类型 TEXT DEFAULT '单品';
ALTER TABLE 产品 ADD COLUMN 品牌 TEXT DEFAULT '';
ALTER TABLE 产品 ADD COLUMN 规格 TEXT DEFAULT '';
UPDATE 产品 SET 品牌 = '演示', 规格 = '标准';
CREATE TABLE 产品备用条码 (产品编号 TEXT, 备用条形码 TEXT);
CREATE TABLE 套装 (套装编号 TEXT PRIMARY KEY, 套装名称 TEXT, 条码 TEXT, 单价 REAL);
CREATE TABLE 套装明细 (套装编号 TEXT, 产品编号 TEXT, 包含数量 INTEGER);

-- The lines an inspector checks: a product line, or a suit's own line (产品明细编号 = 相关产品编号
-- = the suit) and one line per product in it (相关产品编号 = the product).
CREATE TABLE 验货明细 (订单编号 TEXT, 类型 TEXT, 产品明细编号 TEXT, 相关产品编号 TEXT, 订货数量 INTEGER,
    验货数量 INTEGER DEFAULT 0, 配货员 TEXT DEFAULT '', PRIMARY KEY (订单编号, 产品明细编号, 相关产品编号));
CREATE TABLE 验货记录 (订单编号 TEXT, 验货人 TEXT, 验货时间 TEXT, 产品数 INTEGER);
CREATE TABLE 箱单 (箱单号 TEXT, 订单编号 TEXT, 快递单号 TEXT, 操作员 TEXT, 操作日期 TEXT, 产品价格 TEXT,
    产品明细编号 TEXT, 包装员 TEXT, 包装日期 TEXT, 标识号 INTEGER);
CREATE TABLE 系统参数 (Objname TEXT PRIMARY KEY, Objjc TEXT, 参数名称 TEXT);
INSERT INTO 系统参数 VALUES ('110505005', '0', '是否开启强制验货');
INSERT INTO 系统参数 VALUES ('110505006', '0', '验货时自动发货');
INSERT INTO 系统参数 VALUES ('110508006', '0', '验货成功发短信');
INSERT INTO 系统参数 VALUES ('110501009', '90', '订单归档周期');
INSERT INTO 系统参数 VALUES ('110502015', '0', '是否开启财务审核');

INSERT INTO 产品备用条码 VALUES ('P002', '6911111111115');
INSERT INTO 套装 VALUES ('TZ01', '夏日套装', '6900000009012', 199.0);
INSERT INTO 套装明细 VALUES ('TZ01', 'P001', 2);
INSERT INTO 套装明细 VALUES ('TZ01', 'P003', 1);
INSERT INTO 产品备用条码 VALUES ('TZ01', '6922222222226');

-- Seed orders, all printed and paid unless said: products (with a backup barcode), a suit, a
-- forced inspection, a plain one, then one for each gate.
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 打印状态, 配送方式, 支付方式, 运费)
VALUES ('T20261202001', 'S001', 'buyer_c', '王五', 'YT2000000001', '已付款', 257.0, '2026-12-02 09:00:00', '1', '圆通速递', '支付宝', 10);
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261202001', 'P001', 2, 59.0);
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261202001', 'P002', 1, 139.0);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 打印状态, 配送方式, 支付方式, 运费)
VALUES ('T20261202002', 'S001', 'buyer_d', '赵六', 'YT2000000002', '已付款', 338.0, '2026-12-02 09:10:00', '1', '圆通速递', '支付宝', 0);
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价, 类型) VALUES ('T20261202002', 'TZ01', 1, 199.0, '套装');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261202002', 'P002', 1, 139.0);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 打印状态, 是否开启强制验货)
VALUES ('T20261202003', 'S002', 'buyer_e', '孙七', 'YT2000000003', '已付款', 59.0, '2026-12-02 09:20:00', '1', '1');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261202003', 'P001', 1, 59.0);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 打印状态)
VALUES ('T20261202004', 'S002', 'buyer_f', '周八', 'YT2000000004', '已付款', 178.0, '2026-12-02 09:30:00', '1');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261202004', 'P003', 2, 89.0);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 打印状态)
VALUES ('T20261202005', 'S001', 'buyer_g', '吴九', 'YT2000000005', '未付款', 59.0, '2026-12-02 09:40:00', '1');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261202005', 'P001', 1, 59.0);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 打印状态, 验货状态, 验货人, 验货时间)
VALUES ('T20261202006', 'S001', 'buyer_h', '郑十', 'YT2000000006', '已付款', 139.0, '2026-12-02 09:50:00', '1', '已验货', 'clerk', '2026-12-02 10:00:00');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261202006', 'P002', 1, 139.0);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 打印状态, 处理状态)
VALUES ('T20261202007', 'S002', 'buyer_i', '钱一', 'YT2000000007', '已付款', 89.0, '2026-12-02 10:10:00', '1', '已财务审核');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261202007', 'P003', 1, 89.0);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 打印状态, 发货状态)
VALUES ('T20261202008', 'S002', 'buyer_j', '冯二', 'YT2000000008', '已付款', 89.0, '2026-12-02 10:20:00', '1', '已发货');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261202008', 'P003', 1, 89.0);
