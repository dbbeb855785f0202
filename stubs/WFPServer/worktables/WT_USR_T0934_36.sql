-- 009 summary: the products of the ticked orders (temp.Table1) of a warehouse, added up.
SELECT d.产品编号, coalesce(p.产品名称, '') AS 产品名称, sum(d.数量) AS 数量
FROM 订单明细 d JOIN 订单 o ON o.订单编号 = d.订单编号 LEFT JOIN 产品 p ON p.产品编号 = d.产品编号
WHERE d.订单编号 IN (SELECT 订单编号 FROM temp.Table1) AND o.仓库 = @仓库
GROUP BY d.产品编号 ORDER BY d.产品编号;
