-- 004 DortaRo, the order-sync engine: its job list, the shops' interface settings and plug-ins,
-- the pause list, run records, and the interface (transit) tables the imports fill.

-- Jobs the engine runs (pr_T接口_系统_读取主体功能表).
CREATE TABLE 接口_主体功能 (功能列表 TEXT PRIMARY KEY, 是否自动执行 INTEGER DEFAULT 1);
INSERT INTO 接口_主体功能 (功能列表) VALUES ('同步订单'), ('读取订单数据'), ('批量发货'), ('同步商品'), ('上下架'), ('定时上下架'),
  ('同步评价'), ('获取授权码'), ('退货备注'), ('订单状态同步'), ('批量退款'), ('订单插旗'), ('同步经销单'), ('同步退款单'),
  ('同步待发货单'), ('同步平台信息'), ('同步订单信息'), ('同步销售数据'), ('订单全链路'), ('订单商家全链路'), ('支付宝对账单'),
  ('开具阿里电子发票'), ('同步寻仓单'), ('寻仓单确认仓库'), ('同步jit库存订单');

-- The shops' interface settings: platform keys (key1..key4: app key, secret, session, refresh
-- token), relay servers, order options.
ALTER TABLE 店铺 ADD COLUMN key1 TEXT DEFAULT '';
ALTER TABLE 店铺 ADD COLUMN key2 TEXT DEFAULT '';
ALTER TABLE 店铺 ADD COLUMN key3 TEXT DEFAULT '';
ALTER TABLE 店铺 ADD COLUMN key4 TEXT DEFAULT '';
ALTER TABLE 店铺 ADD COLUMN 操作帐号 TEXT DEFAULT '';
ALTER TABLE 店铺 ADD COLUMN 旺旺ID TEXT DEFAULT '';
ALTER TABLE 店铺 ADD COLUMN 中转服务器 TEXT DEFAULT '';
ALTER TABLE 店铺 ADD COLUMN RDS服务器 TEXT DEFAULT '';
ALTER TABLE 店铺 ADD COLUMN rdsid TEXT DEFAULT '';
ALTER TABLE 店铺 ADD COLUMN 订单延时时间 TEXT DEFAULT '0';
ALTER TABLE 店铺 ADD COLUMN 菜鸟强管控 TEXT DEFAULT '0';
ALTER TABLE 店铺 ADD COLUMN 是否海外购 TEXT DEFAULT '0';
ALTER TABLE 店铺 ADD COLUMN 是否导入服务类产品 TEXT DEFAULT '0';
ALTER TABLE 店铺 ADD COLUMN 是否加密 TEXT DEFAULT '0';
ALTER TABLE 店铺 ADD COLUMN 是否启用 TEXT DEFAULT '1';
ALTER TABLE 店铺 ADD COLUMN 到期时间 TEXT DEFAULT '';
ALTER TABLE 店铺 ADD COLUMN 软件版本 TEXT DEFAULT '1';
UPDATE 店铺 SET 操作帐号 = 'admin', key1 = 'demo-app-' || 店铺编号, key2 = 'demo-secret-' || 店铺编号, key3 = 'demo-session-' || 店铺编号;

-- The plug-in (edb_down\dll\文件, class 类, method 方法) each platform's job calls.
CREATE TABLE 接口_平台插件 (平台类型 TEXT, 功能 TEXT, 文件 TEXT, 类 TEXT, 方法 TEXT, PRIMARY KEY (平台类型, 功能));

-- The jobs each shop runs, with their settings; 是否暂停 1 puts the shop on the pause list.
CREATE TABLE 接口_店铺功能 (主帐号 TEXT, 店铺编号 TEXT, 功能 TEXT, 同步间隔 TEXT DEFAULT '10', 同步方式 TEXT DEFAULT '普通',
  单据状态 TEXT DEFAULT '', 开始时间 TEXT DEFAULT '2026-12-01 00:00:00', 结束时间 TEXT DEFAULT '2026-12-01 00:00:00',
  增量开始时间 TEXT DEFAULT '2026-12-01 00:00:00', 状态必传 TEXT DEFAULT '0', 分页条数 TEXT DEFAULT '100', 门店编号 TEXT DEFAULT '', 是否暂停 INTEGER DEFAULT 0,
  失败重试次数 TEXT DEFAULT '3', 线程数 TEXT DEFAULT '1', PRIMARY KEY (主帐号, 店铺编号, 功能));
INSERT INTO 接口_店铺功能 (主帐号, 店铺编号, 功能) SELECT 主帐号, 店铺编号, 功能列表 FROM 店铺, 接口_主体功能;

-- Run records (pr_T接口_系统_写入执行结果日志, work table WT_USR_T2018_55).
CREATE TABLE 接口_执行日志 (ID INTEGER PRIMARY KEY, 主帐号 TEXT, 平台类型 TEXT, 店铺编号 TEXT, 功能 TEXT, 开始时间 TEXT, 结束时间 TEXT,
  执行开始时间 TEXT, 执行结束时间 TEXT, 是否成功 TEXT, 执行信息 TEXT, 执行结果 TEXT, 运行模式 TEXT, 文件1 TEXT, 文件2 TEXT, 批次号 TEXT,
  记录时间 TEXT DEFAULT (datetime('now', 'localtime')));

-- Downloaded orders wait in the transit tables (状态 0) until 读取订单数据 moves them into 订单 and 订单明细 (状态 1).
CREATE TABLE 接口_订单中转 (主帐号 TEXT, 店铺编号 TEXT, 平台类型 TEXT, 订单编号 TEXT, 买家会员名 TEXT, 收货人姓名 TEXT, 收货地址 TEXT,
  联系手机 TEXT, 订单状态 TEXT, 买家实际支付金额 REAL, 订单创建时间 TEXT, 物流单号 TEXT, 批次号 TEXT, 状态 INTEGER DEFAULT 0,
  PRIMARY KEY (店铺编号, 订单编号));
CREATE TABLE 接口_订单明细中转 (主帐号 TEXT, 店铺编号 TEXT, 订单编号 TEXT, 子订单编号 TEXT, 商家编码 TEXT, 购买数量 INTEGER, 价格 REAL, 批次号 TEXT);
INSERT INTO 接口_订单中转 VALUES ('demo', 'S001', '淘宝', 'T20261212001', 'buyer_c', '王五', '广东省 深圳市 南山区 科技园1号', '13800000003', '已付款', 148.0, '2026-12-12 09:00:00', '', 'seed', 0);
INSERT INTO 接口_订单明细中转 VALUES ('demo', 'S001', 'T20261212001', 'T20261212001-1', 'P001', 1, 59.0, 'seed');
INSERT INTO 接口_订单明细中转 VALUES ('demo', 'S001', 'T20261212001', 'T20261212001-2', 'P003', 1, 89.0, 'seed');
INSERT INTO 接口_订单中转 VALUES ('demo', 'S001', '淘宝', 'T20261212002', 'buyer_c', '王五', '广东省 深圳市 南山区 科技园1号', '13800000003', '已付款', 59.0, '2026-12-12 09:05:00', '', 'seed', 0);
INSERT INTO 接口_订单明细中转 VALUES ('demo', 'S001', 'T20261212002', 'T20261212002-1', 'P001', 1, 59.0, 'seed');

-- Orders to download again (the guard of 读取订单数据; read and cleared by 同步订单).
CREATE TABLE 接口_待下载订单 (主帐号 TEXT, 店铺编号 TEXT, 订单编号 TEXT, 记录时间 TEXT DEFAULT (datetime('now', 'localtime')), PRIMARY KEY (店铺编号, 订单编号));
ALTER TABLE 订单 ADD COLUMN 合并单号 TEXT DEFAULT '';

-- Shipping log of 批量发货 (filled through WT_USR_T2018_62, one 临时表 a page), read by
-- pr_T接口_发货_批量写入发货日志; deliveryresult 0..2 is shipped.
CREATE TABLE 接口_发货日志 (临时表 TEXT, 主帐号 TEXT, sysid TEXT, tid TEXT, out_sid TEXT, company_name TEXT, operation TEXT, runbatch TEXT,
  deliveryresult INTEGER, requeststr TEXT, responeStr TEXT, 记录时间 TEXT DEFAULT (datetime('now', 'localtime')));

-- The shops' items on the platforms (同步商品; one row an item, or a SKU of it by 商品属性) and their listing
-- (上下架: 上下架状态 上架/下架, 待上下架 1 when the stock asks for a change, 图片库存 the stock to push).
CREATE TABLE 接口_网店产品 (主帐号 TEXT, 店铺编号 TEXT, 平台类型 TEXT, 商品id TEXT, 商品数字id TEXT, 商品属性 TEXT DEFAULT '', 是否主产品 TEXT DEFAULT '1',
  条形码 TEXT, 品名 TEXT, 规格 TEXT, 库存数量 INTEGER, 销售价格 REAL, 上下架状态 TEXT DEFAULT '上架', 待上下架 INTEGER DEFAULT 0, 图片库存 INTEGER,
  上次更新数量 TEXT DEFAULT '', 更新时间 TEXT, PRIMARY KEY (店铺编号, 商品id, 商品属性));
-- Records the other jobs bring in (评价, 退款单, 全链路, 对账单, 服务商, 优惠, 寻仓单 …): one row a record, its kind and key.
CREATE TABLE 接口_下载记录 (主帐号 TEXT, 店铺编号 TEXT, 类型 TEXT, 单号 TEXT, 内容 TEXT, 批次号 TEXT, 记录时间 TEXT DEFAULT (datetime('now', 'localtime')));
-- Requests to a platform and their results (插旗, 退款, 退货备注, 开票, 寻仓确认 …), and what waits for one (状态 0).
CREATE TABLE 接口_平台请求 (主帐号 TEXT, 店铺编号 TEXT, 类型 TEXT, 订单编号 TEXT, 内容 TEXT, 状态 INTEGER DEFAULT 0, 结果 TEXT, 记录时间 TEXT DEFAULT (datetime('now', 'localtime')));
-- When each shop's incremental downloads last ran.
CREATE TABLE 接口_增量时间 (店铺编号 TEXT, 类型 TEXT, 增量时间 TEXT, PRIMARY KEY (店铺编号, 类型));
