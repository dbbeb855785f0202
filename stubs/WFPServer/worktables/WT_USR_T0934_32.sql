-- 009 second sort: each ticked order (temp.Table1) of a warehouse gets a slot; its lines.
SELECT (SELECT count(DISTINCT t2.订单编号) FROM temp.Table1 t2 WHERE t2.rowid <= min(t.rowid)) AS 分拣号, d.订单编号, d.产品编号,
    coalesce(p.产品名称, '') AS 产品名称, d.数量
FROM 订单明细 d JOIN temp.Table1 t ON t.订单编号 = d.订单编号 JOIN 订单 o ON o.订单编号 = d.订单编号 LEFT JOIN 产品 p ON p.产品编号 = d.产品编号
WHERE o.仓库 = @仓库 GROUP BY d.rowid ORDER BY 分拣号, d.rowid;
