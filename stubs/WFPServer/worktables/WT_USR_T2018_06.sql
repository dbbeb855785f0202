-- 010 shop tools: the software's products and their stock, matched against a shop's items by
-- 商家编码 (the product number).
SELECT 产品编号 AS 条形码, 库存 AS 图片库存, 产品名称 AS 品名, '' AS 产品分类 FROM 产品 ORDER BY 产品编号;
