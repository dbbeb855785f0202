-- 010 shop tools, 下载宝贝 "导入到软件": the items downloaded from shop @shopid (table ItemData as the
-- plug-in made it, a row an item or a SKU) are kept as the shop's items (as 同步商品 keeps them),
-- and each 商家编码 (条形码) that no product is numbered with becomes a product (no stock yet).
INSERT OR REPLACE INTO 接口_网店产品 (主帐号, 店铺编号, 平台类型, 商品id, 商品数字id, 商品属性, 是否主产品, 条形码, 品名, 规格, 库存数量,
  销售价格, 上下架状态, 更新时间)
SELECT rtrim(@dbname, '.'), @shopid, @platform, 商品id, 商品数字id, IFNULL(商品属性, ''), 是否主产品, 条形码, 品名, 规格,
  CAST(库存数量 AS INTEGER), CAST(IFNULL(销售价格, 0) AS REAL), CASE WHEN 产品所属 = '出售中' THEN '上架' ELSE '下架' END,
  datetime('now', 'localtime') FROM temp.ItemData;
INSERT OR IGNORE INTO 产品 (产品编号, 产品名称, 条码, 单价, 库存)
SELECT 条形码, 品名, 条形码, CAST(IFNULL(销售价格, 0) AS REAL), 0 FROM temp.ItemData
WHERE IFNULL(条形码, '') <> '' GROUP BY 条形码;
SELECT '导入宝贝' || (SELECT COUNT(*) FROM temp.ItemData) || '条,新增产品' || changes() || '个' AS 提示;
