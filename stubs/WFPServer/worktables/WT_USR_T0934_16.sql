-- 009 order detail: the lines of one order.
SELECT d.订单编号, d.产品编号, coalesce(p.产品名称, '') AS 产品名称, coalesce(p.条码, '') AS 条码, d.数量, d.单价, d.数量 * d.单价 AS 金额
FROM 订单明细 d LEFT JOIN 产品 p ON p.产品编号 = d.产品编号 WHERE d.订单编号 = @订单编号 ORDER BY d.rowid;
