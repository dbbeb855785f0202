-- 011 packing: the packaging materials used (Table1: 产品明细编号, 仓库, 包材条形码, 包材名称, 数量, 进货价,
-- 销售价) go out of stock as one outbound order of @wfpuser. Replies the order number, then 确认成功.
INSERT INTO 包材出库 SELECT 'CK' || strftime('%Y%m%d%H%M%S', 'now', 'localtime'), 产品明细编号, 仓库, CAST(数量 AS INTEGER), @wfpuser, datetime('now', 'localtime')
FROM temp.Table1 WHERE coalesce(产品明细编号, '') <> '';
UPDATE 包材 SET 库存 = 库存 - (SELECT sum(CAST(数量 AS INTEGER)) FROM temp.Table1 t WHERE t.产品明细编号 = 包材.产品明细编号)
WHERE 产品明细编号 IN (SELECT 产品明细编号 FROM temp.Table1);
SELECT 'CK' || strftime('%Y%m%d%H%M%S', 'now', 'localtime') AS 出库单号;
SELECT CASE WHEN changes() > 0 THEN '确认成功' ELSE '没有包材' END AS Msg;
