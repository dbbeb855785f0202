-- Plug-ins 001 PaiPai (SolviLio.dll), 002 Taobao (ElraTec.dll) and 003 Taobao distribution
-- (Zendazo.TaoBao.FenXiao.dll): the plug-in each platform's job calls, the distribution shop S003,
-- the shops' seller ids (key4), their order window, and orders waiting with a waybill. The
-- platform stand-in's store (stubs/PlatformApi/seed.xml) holds the same shops, keys and orders.
INSERT INTO 店铺 (店铺编号, 店铺名称, 平台, 主帐号, 操作帐号, key1, key2, key3) VALUES ('S003', '演示分销店', '淘宝分销', 'demo', 'admin', 'demo-app-S003', 'demo-secret-S003', 'demo-session-S003');
UPDATE 店铺 SET key4 = '演示淘宝店' WHERE 店铺编号 = 'S001';
UPDATE 店铺 SET key4 = '10086' WHERE 店铺编号 = 'S002';
INSERT INTO 接口_店铺功能 (主帐号, 店铺编号, 功能) SELECT 'demo', 'S003', 功能列表 FROM 接口_主体功能;

INSERT INTO 接口_平台插件 VALUES
  ('拍拍', '同步订单', 'SolviLio.dll', 'Trade', 'GetTrade'), ('拍拍', '批量发货', 'SolviLio.dll', 'Delivery', 'DeliveryTrade'),
  ('拍拍', '同步商品', 'SolviLio.dll', 'Item', 'GetItems'), ('拍拍', '上下架', 'SolviLio.dll', 'AutoUpDownFrame', 'UpdateUpDownInfo'),
  ('拍拍', '定时上下架', 'SolviLio.dll', 'AutoUpDownFrame', 'UpdateUpDownInfo'),
  ('淘宝', '同步订单', 'ElraTec.dll', 'Trade', 'GetTrade'), ('淘宝', '批量发货', 'ElraTec.dll', 'Delivery', 'DeliveryTrade'),
  ('淘宝', '同步商品', 'ElraTec.dll', 'Item', 'GetItems'), ('淘宝', '上下架', 'ElraTec.dll', 'AutoUpDownFrame', 'UpdateUpDownInfo'),
  ('淘宝', '定时上下架', 'ElraTec.dll', 'AutoUpDownFrame', 'UpdateUpDownInfo'), ('淘宝', '同步评价', 'ElraTec.dll', 'ExtendedFun', 'GetTradeRate'),
  ('淘宝分销', '同步订单', 'Zendazo.TaoBao.FenXiao.dll', 'Trade', 'GetTrade'), ('淘宝分销', '批量发货', 'Zendazo.TaoBao.FenXiao.dll', 'Delivery', 'DeliveryTrade'),
  ('淘宝分销', '同步商品', 'Zendazo.TaoBao.FenXiao.dll', 'Item', 'GetItems'), ('淘宝分销', '上下架', 'Zendazo.TaoBao.FenXiao.dll', 'AutoUpDownFrame', 'UpdateUpDownInfo'),
  ('淘宝分销', '定时上下架', 'Zendazo.TaoBao.FenXiao.dll', 'AutoUpDownFrame', 'UpdateUpDownInfo');

-- Orders and rates of 2026-12-01 are downloaded; distribution orders ship from WAIT_SELLER_SEND_GOODS.
UPDATE 接口_店铺功能 SET 开始时间 = '2026-12-01 00:00:00', 结束时间 = '2026-12-02 00:00:00' WHERE 功能 IN ('同步订单', '同步评价');
UPDATE 接口_店铺功能 SET 单据状态 = 'WAIT_SELLER_SEND_GOODS' WHERE 店铺编号 = 'S003' AND 功能 = '批量发货';

INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间) VALUES
  ('PP20261201004', 'S002', 'buyer_e', '吴九', 'YT1000000004', '已付款', 118.0, '2026-12-01 15:20:00'),
  ('FX20261201005', 'S003', 'fx_distributor1', '孙七', 'YT1000000005', '已付款', 88.0, '2026-12-01 09:30:00');
INSERT INTO 订单明细 VALUES ('PP20261201004', 'P001', 2, 59.0), ('FX20261201005', 'P001', 2, 40.0);

-- Items whose stock asks for a listing change (上下架): a SKU or item to delist (no stock) and one to list, a shop each.
INSERT INTO 接口_网店产品 (主帐号, 店铺编号, 平台类型, 商品id, 商品数字id, 商品属性, 是否主产品, 条形码, 品名, 规格, 库存数量, 待上下架, 图片库存) VALUES
  ('demo', 'S001', '淘宝', '520000001', '520000001', '1627207:28341', '0', 'P001-B', '纯棉T恤', '颜色分类:黑色', 10, 1, 0),
  ('demo', 'S001', '淘宝', '520000002', '520000002', '20000:3275069', '1', 'P002', '牛仔裤', '', 8, 1, 45),
  ('demo', 'S002', '拍拍', 'PPITEM02', 'PPITEM02', '', '1', 'P003', '帆布鞋', '', 5, 1, 0),
  ('demo', 'S002', '拍拍', 'PPITEM01', 'PPITEM01', '颜色:黑色', '0', 'P001-B', '纯棉T恤', '颜色:黑色', 10, 1, 30),
  ('demo', 'S003', '淘宝分销', '7001', '7001', '1627207:28326', '0', 'CUP-R', '保温杯', '颜色:红色', 12, 1, 0),
  ('demo', 'S003', '淘宝分销', '7002', '7002', '', '1', 'UMB', '雨伞', '', 6, 1, 6);
