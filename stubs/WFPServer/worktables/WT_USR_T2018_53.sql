-- 上下架 (VM): the listing results of a page sent to the plug-in (操作类型 可以上架/下架, 操作结果 its
-- answer, 上次更新数量 the stock pushed). Items listed or delisted (…成功) or unchanged (…没有变化)
-- are done; the others stay to be pushed again.
SELECT '更新' || (SELECT COUNT(*) FROM temp.Table1) || '条' AS msg;
UPDATE 接口_网店产品 SET
  上下架状态 = (SELECT CASE u.操作类型 WHEN '可以上架' THEN '上架' ELSE '下架' END FROM temp.Table1 u WHERE u.商品id = 接口_网店产品.商品id AND IFNULL(u.商品属性, '') = 接口_网店产品.商品属性),
  上次更新数量 = (SELECT u.上次更新数量 FROM temp.Table1 u WHERE u.商品id = 接口_网店产品.商品id AND IFNULL(u.商品属性, '') = 接口_网店产品.商品属性),
  待上下架 = 0, 更新时间 = datetime('now', 'localtime')
WHERE 店铺编号 = @shopid AND EXISTS (SELECT 1 FROM temp.Table1 u WHERE u.商品id = 接口_网店产品.商品id AND IFNULL(u.商品属性, '') = 接口_网店产品.商品属性
  AND (u.操作结果 LIKE '%成功' OR u.操作结果 LIKE '%没有变化'));
