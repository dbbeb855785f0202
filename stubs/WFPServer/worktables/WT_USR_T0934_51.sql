-- 009 sorting list: the products of a print batch (分拣单号; empty: the latest batch).
SELECT o.打印批次 AS 分拣单号, d.产品编号, coalesce(p.产品名称, '') AS 产品名称, sum(d.数量) AS 数量, count(DISTINCT o.订单编号) AS 订单数
FROM 订单明细 d JOIN 订单 o ON o.订单编号 = d.订单编号 LEFT JOIN 产品 p ON p.产品编号 = d.产品编号
WHERE o.打印批次 <> '' AND o.打印批次 = CASE WHEN @分拣单号 = '' THEN (SELECT max(打印批次) FROM 订单) ELSE @分拣单号 END
GROUP BY d.产品编号 ORDER BY d.产品编号;
