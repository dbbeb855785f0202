-- 009 order printing (订单打印): couriers with their default templates, print templates (layouts
-- in the report stand-in's format), print parameters, warehouses, print log, query schemes; the
-- order columns printing reads and writes; seed orders to print.
ALTER TABLE 订单 ADD COLUMN 快递公司编号 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 仓库 TEXT DEFAULT '主仓库';
ALTER TABLE 订单 ADD COLUMN 是否挂起 TEXT DEFAULT '0';
ALTER TABLE 订单 ADD COLUMN 买家留言 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 客服备注 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 内部便签 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 收货地址 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 联系电话 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 外接快递打印 TEXT DEFAULT '0';
ALTER TABLE 订单 ADD COLUMN 打印批次 TEXT DEFAULT '';
ALTER TABLE WFPSYS_File ADD COLUMN FileVersion INTEGER DEFAULT 1;
ALTER TABLE WFPSYS_File ADD COLUMN 业务名称 TEXT DEFAULT '';
CREATE TABLE 快递公司 (快递公司编号 TEXT PRIMARY KEY, 快递公司名称 TEXT, 对应打印模板 TEXT, 联想方式 TEXT);
CREATE TABLE IF NOT EXISTS 打印模板 (模板编号 TEXT PRIMARY KEY, 模板名称 TEXT, 模板类型 TEXT, 模板内容 TEXT);
CREATE TABLE 单据模板 (模板类型 TEXT PRIMARY KEY, 对应打印模板 TEXT);
CREATE TABLE 打印参数 (编码 TEXT PRIMARY KEY, 值 INTEGER);
CREATE TABLE 仓库 (仓库编号 TEXT PRIMARY KEY, 仓库名称 TEXT);
CREATE TABLE 打印日志 (订单编号 TEXT, 快递单号 TEXT, 标记类型 TEXT, 操作员 TEXT, IP地址 TEXT, 时间 TEXT);
CREATE TABLE 查询方案 (编号 INTEGER PRIMARY KEY, 方案名称 TEXT, 排序 INTEGER, 条件 TEXT DEFAULT '', 语句 TEXT DEFAULT '', 操作员 TEXT);

INSERT INTO 仓库 VALUES ('CK01', '主仓库');
INSERT INTO 仓库 VALUES ('CK02', '南仓');
INSERT INTO 快递公司 VALUES ('YTO', '圆通速递', 'KD_YTO', '普通');
INSERT INTO 快递公司 VALUES ('SF', '顺丰速运', 'KD_SF', '普通');
INSERT INTO 快递公司 VALUES ('EMS', 'EMS', '', 'EMS');
INSERT INTO 打印参数 VALUES ('是否启用财务审核', 0);
INSERT INTO 打印参数 VALUES ('禁止重复打印', 1);
INSERT INTO 打印参数 VALUES ('打印后自动标记', 0);
INSERT INTO 打印参数 VALUES ('显示买家留言', 1);
INSERT INTO 系统参数 VALUES ('110501021', '1', '修改备注方式');
INSERT INTO 打印模板 VALUES ('KD_YTO', '圆通快递单', '快递单', '<Report PagePerRow="true">
  <Header>圆通速递    运单号 [快递单号]
订单 [订单编号]    收件人 [收货人]    电话 [联系电话]
地址 [收货地址]</Header>
  <Detail>  [产品名称] x [数量]</Detail>
  <Footer>寄件：[仓库]</Footer>
</Report>
');
INSERT INTO 打印模板 VALUES ('KD_SF', '顺丰快递单', '快递单', '<Report PagePerRow="true">
  <Header>顺丰速运    运单号 [快递单号]
订单 [订单编号]    收件人 [收货人]
地址 [收货地址]</Header>
  <Detail>  [产品名称] x [数量]</Detail>
  <Footer></Footer>
</Report>
');
INSERT INTO 打印模板 VALUES ('FHD01', '标准发货单', '发货单', '<Report PagePerRow="true">
  <Header>发货单    订单 [订单编号]    快递 [快递公司名称] [快递单号]
收件人 [收货人]  [收货地址]</Header>
  <Detail>  [产品编号]  [产品名称]  数量 [数量]  单价 [单价]</Detail>
  <Footer>谢谢惠顾</Footer>
</Report>
');
-- The summary and second-sort prints take the template named as the document (汇总单, 二次分拣单).
INSERT INTO 打印模板 VALUES ('HZD01', '汇总单', '汇总单', '<Report>
  <Header>汇总单</Header>
  <Detail>  [产品编号]  [产品名称]  合计 [数量]</Detail>
  <Footer></Footer>
</Report>
');
INSERT INTO 打印模板 VALUES ('ECFJ01', '二次分拣单', '二次分拣单', '<Report>
  <Header>二次分拣单</Header>
  <Detail>  格[分拣号]  [订单编号]  [产品名称] x [数量]</Detail>
  <Footer></Footer>
</Report>
');
-- The Excel template of the delivery list (Excel打印): a workbook with a sheet for the orders
-- (WT_USR_T0934_26) and one for their lines (WT_USR_T0934_28).
INSERT INTO WFPSYS_File (FileID, FileName, FileData, FileVersion, 业务名称) VALUES (9341, '发货清单', CAST('<?xml version="1.0"?><Workbook xmlns="urn:schemas-microsoft-com:office:spreadsheet" xmlns:ss="urn:schemas-microsoft-com:office:spreadsheet"><Worksheet ss:Name="WT_USR_T0934_26"><Table><Row><Cell><Data ss:Type="String">订单编号</Data></Cell><Cell><Data ss:Type="String">收货人</Data></Cell><Cell><Data ss:Type="String">快递单号</Data></Cell></Row></Table></Worksheet><Worksheet ss:Name="WT_USR_T0934_28"><Table><Row><Cell><Data ss:Type="String">订单编号</Data></Cell><Cell><Data ss:Type="String">产品名称</Data></Cell><Cell><Data ss:Type="String">数量</Data></Cell></Row></Table></Worksheet></Workbook>' AS BLOB), 1, 'WK_USR_T0934');
INSERT INTO 单据模板 VALUES ('发货单', 'FHD01');
INSERT INTO 单据模板 VALUES ('汇总单', 'HZD01');
INSERT INTO 单据模板 VALUES ('二次分拣单', 'ECFJ01');

UPDATE 订单 SET 快递公司编号 = 'YTO' WHERE 配送方式 = '圆通速递' OR 快递单号 LIKE 'YT%';
-- Seed orders to print, placed yesterday: confirmed, paid, not shipped, not printed; one without
-- a tracking number, one held, one already printed.
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 快递公司编号, 配送方式, 收货地址, 联系电话, 买家留言)
VALUES ('T20261203001', 'S001', 'buyer_p1', '陈一', '', '已付款', 59.0, datetime('now', 'localtime', '-1 day'), 'YTO', '圆通速递', '上海市浦东新区一路1号', '13800000001', '');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261203001', 'P001', 1, 59.0);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 快递公司编号, 配送方式, 收货地址, 联系电话, 买家留言)
VALUES ('T20261203002', 'S001', 'buyer_p2', '林二', 'YT3000000002', '已付款', 317.0, datetime('now', 'localtime', '-1 day'), 'YTO', '圆通速递', '杭州市西湖区二路2号', '13800000002', '请尽快发货');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261203002', 'P002', 1, 139.0);
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261203002', 'P003', 2, 89.0);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 快递公司编号, 配送方式, 收货地址, 联系电话, 买家留言)
VALUES ('T20261203003', 'S002', 'buyer_p3', '黄三', 'YT3000000003', '已付款', 139.0, datetime('now', 'localtime', '-1 day'), 'YTO', '圆通速递', '南京市鼓楼区三路3号', '13800000003', '');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261203003', 'P002', 1, 139.0);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 快递公司编号, 配送方式, 收货地址, 联系电话, 是否挂起)
VALUES ('T20261203004', 'S001', 'buyer_p4', '何四', 'YT3000000004', '已付款', 59.0, datetime('now', 'localtime', '-1 day'), 'YTO', '圆通速递', '苏州市姑苏区四路4号', '13800000004', '1');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261203004', 'P001', 1, 59.0);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 快递公司编号, 配送方式, 收货地址, 联系电话, 打印状态)
VALUES ('T20261203005', 'S002', 'buyer_p5', '罗五', 'YT3000000005', '已付款', 89.0, datetime('now', 'localtime', '-1 day'), 'YTO', '圆通速递', '宁波市海曙区五路5号', '13800000005', '1');
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价) VALUES ('T20261203005', 'P003', 1, 89.0);
