-- 同步订单 (VM) and 010's 订单写入 (TradeWrite): with a DataSet, the downloaded orders (tables Trade,
-- TradeItem) go into the transit tables of shop @ShopId, account @Dbname ("demo"), batch @runbattch.
-- The answer is what 同步订单 records: 下载N,导入N (new),更新N (already there)! and 成功.
--@rs
--@out
SELECT '下载' || (SELECT COUNT(*) FROM temp.Trade)
  || ',导入' || (SELECT COUNT(*) FROM temp.Trade t WHERE NOT EXISTS (SELECT 1 FROM 接口_订单中转 z WHERE z.店铺编号 = @ShopId AND z.订单编号 = t.订单编号))
  || ',更新' || (SELECT COUNT(*) FROM temp.Trade t WHERE EXISTS (SELECT 1 FROM 接口_订单中转 z WHERE z.店铺编号 = @ShopId AND z.订单编号 = t.订单编号))
  || '!写入中转表成功' AS 提示;
INSERT OR REPLACE INTO 接口_订单中转 (主帐号, 店铺编号, 平台类型, 订单编号, 买家会员名, 收货人姓名, 收货地址, 联系手机, 订单状态, 买家实际支付金额, 订单创建时间, 物流单号, 批次号, 状态)
SELECT @Dbname, @ShopId, @PlatForm, 订单编号, 买家会员名, 收货人姓名, 收货地址, 联系手机, 订单状态, 买家实际支付金额, 订单创建时间, 物流单号, @runbattch, 0 FROM temp.Trade;
DELETE FROM 接口_订单明细中转 WHERE 店铺编号 = @ShopId AND 订单编号 IN (SELECT 订单编号 FROM temp.TradeItem);
INSERT INTO 接口_订单明细中转 (主帐号, 店铺编号, 订单编号, 子订单编号, 商家编码, 购买数量, 价格, 批次号)
SELECT @Dbname, @ShopId, 订单编号, 子订单编号, 商家编码, 购买数量, 价格, @runbattch FROM temp.TradeItem;
--@insert
-- Without (010's 单据写入商务, TradeToBusiness): the account's (@Dbname "demo.") new transit orders
-- move into 订单 and 订单明细, as 读取订单数据 moves them.
EXEC pr_T接口_订单_中转表写入业务表;
