-- 上下架 (VM): the listing results (the page sent to the plug-in, 操作类型 上架/下架, 操作结果) are kept.
SELECT '更新' || (SELECT COUNT(*) FROM temp.Table1) || '条' AS msg;
UPDATE 接口_网店产品 SET 上下架状态 = (SELECT u.操作类型 FROM temp.Table1 u WHERE u.商品id = 接口_网店产品.商品id AND u.操作结果 = '成功'), 待上下架 = 0, 更新时间 = datetime('now', 'localtime')
WHERE 店铺编号 = @shopid AND 商品id IN (SELECT 商品id FROM temp.Table1 WHERE 操作结果 = '成功');
