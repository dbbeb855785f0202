-- 同步商品 (VM): the downloaded items (table ItemData) replace the shop's items; their listing settings stay.
SELECT '写入商品' || (SELECT COUNT(*) FROM temp.ItemData) || '条' AS 提示;
INSERT INTO 接口_网店产品 (主帐号, 店铺编号, 平台类型, 商品id, 商品数字id, 商品属性, 是否主产品, 条形码, 品名, 规格, 库存数量, 销售价格, 更新时间)
SELECT @wfpuser, @shopid, @platform, 商品id, 商品数字id, IFNULL(商品属性, ''), 是否主产品, 条形码, 品名, 规格, 库存数量, 销售价格, datetime('now', 'localtime') FROM temp.ItemData WHERE 1
ON CONFLICT (店铺编号, 商品id, 商品属性) DO UPDATE SET 商品数字id = excluded.商品数字id, 是否主产品 = excluded.是否主产品, 条形码 = excluded.条形码,
  品名 = excluded.品名, 规格 = excluded.规格, 库存数量 = excluded.库存数量, 销售价格 = excluded.销售价格, 更新时间 = excluded.更新时间;
