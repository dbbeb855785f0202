-- 同步商品 (VM): the downloaded items (table ItemData) replace the shop's items.
SELECT '写入商品' || (SELECT COUNT(*) FROM temp.ItemData) || '条' AS 提示;
INSERT OR REPLACE INTO 接口_网店产品 (主帐号, 店铺编号, 平台类型, 商品id, 商品数字id, 条形码, 品名, 规格, 库存数量, 销售价格, 更新时间)
SELECT @wfpuser, @shopid, @platform, 商品id, 商品数字id, 条形码, 品名, 规格, 库存数量, 销售价格, datetime('now', 'localtime') FROM temp.ItemData;
