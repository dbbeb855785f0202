-- 上下架: the shop's items whose stock asks for a listing change (msg empty: read).
SELECT '' AS msg, 商品id, 商品数字id, 条形码, 品名, 规格, 库存数量, CASE WHEN 库存数量 > 0 THEN '上架' ELSE '下架' END AS 操作类型
FROM 接口_网店产品 WHERE 店铺编号 = @shopid AND 待上下架 = 1;
