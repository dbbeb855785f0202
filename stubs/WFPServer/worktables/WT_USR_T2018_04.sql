-- 010 shop tools, 下载宝贝 "导入到软件": the items downloaded from shop @shopid (table ItemData as the
-- plug-in made it) are kept for the shop, and each 商家编码 (条形码) that no product is numbered
-- with becomes a product (no stock yet).
DELETE FROM 接口_网店商品 WHERE 主帐号 = rtrim(@dbname, '.') AND 店铺编号 = @shopid;
INSERT INTO 接口_网店商品 (主帐号, 店铺编号, 平台, 商品数字id, 商品属性, 品名, 条形码, 库存数量, 产品所属, 是否主产品)
SELECT rtrim(@dbname, '.'), @shopid, @platform, 商品数字id, 商品属性, 品名, 条形码, 库存数量, 产品所属, 是否主产品 FROM temp.ItemData;
INSERT OR IGNORE INTO 产品 (产品编号, 产品名称, 条码, 单价, 库存)
SELECT 条形码, 品名, 条形码, CAST(IFNULL(销售价格, 0) AS REAL), 0 FROM temp.ItemData
WHERE IFNULL(条形码, '') <> '' GROUP BY 条形码;
SELECT '导入宝贝' || (SELECT COUNT(*) FROM temp.ItemData) || '条,新增产品' || changes() || '个' AS 提示;
