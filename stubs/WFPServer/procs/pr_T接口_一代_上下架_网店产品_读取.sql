-- 上下架 (一代): the shop's items whose stock asks for a listing change (msg empty: read), as the plug-ins
-- read them: the stock to push (图片库存), listed when there is some and delisted when there is
-- none, skipped when it equals the last one pushed (默认更新), SKU rows by 商品属性.
SELECT '' AS msg, 商品id, 商品数字id, 商品属性, 条形码, 品名, 规格, 库存数量, 图片库存, 'False' AS 是否更新条形码, '默认更新' AS 自动上下架状态,
  上次更新数量, CASE 是否主产品 WHEN '1' THEN 'True' ELSE 'False' END AS 是否主产品,
  CASE WHEN 图片库存 > 0 THEN '可以上架' ELSE '下架' END AS 操作类型, '' AS 操作结果
FROM 接口_网店产品 WHERE 店铺编号 = @shopid AND 待上下架 = 1;
