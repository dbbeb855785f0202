-- 008 POS: the receipt data of order @订单编码 (no rows for ''): a header table, its lines
-- (订单明细信息) and the order (订单信息), for the template designer and a reprint.
SELECT @订单编码 AS 订单编码;
SELECT d.订单编号, coalesce(p.产品名称, d.产品编号) AS 产品名称, d.产品编号 AS 产品明细编号, d.产品编号, coalesce(p.规格, '') AS 规格,
    d.单价, d.数量, p.条码 AS 条形码, round(d.单价 * d.数量, 2) AS 小计, o.收银员 AS 操作员, o.下单时间, coalesce(k.客户名称, '') AS 客户名称,
    o.金额 AS 订单金额, o.优惠金额, o.支付方式, (SELECT sum(金额) FROM 订单支付 z WHERE z.订单编号 = o.订单编号) AS 实付金额
FROM 订单明细 d JOIN 订单 o ON o.订单编号 = d.订单编号 LEFT JOIN 产品 p ON p.产品编号 = d.产品编号 LEFT JOIN 客户 k ON k.客户编码 = o.客户编码
WHERE d.订单编号 = @订单编码 ORDER BY d.rowid;
SELECT o.订单编号, o.下单时间, o.收银员 AS 操作员, coalesce(k.客户名称, '') AS 客户名称, o.金额 AS 订单金额, o.优惠金额, o.支付方式
FROM 订单 o LEFT JOIN 客户 k ON k.客户编码 = o.客户编码 WHERE o.订单编号 = @订单编码;
