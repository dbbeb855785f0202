-- 009 Excel print data (类型 1: delivery list): the chosen orders (temp.Table1) in the chosen
-- order, then their lines; the client names them WT_USR_T0934_26 and _28 for the template.
SELECT o.订单编号, o.收货人, o.联系电话, o.收货地址, coalesce(k.快递公司名称, '') AS 快递公司名称, o.快递单号, o.金额, o.买家留言
FROM temp.Table1 t JOIN 订单 o ON o.订单编号 = t.订单编号 LEFT JOIN 快递公司 k ON k.快递公司编号 = o.快递公司编号
WHERE @类型 = '1' ORDER BY t.rowid;
SELECT d.订单编号, d.产品编号, coalesce(p.产品名称, '') AS 产品名称, d.数量, d.单价, d.数量 * d.单价 AS 金额
FROM 订单明细 d JOIN temp.Table1 t ON t.订单编号 = d.订单编号 LEFT JOIN 产品 p ON p.产品编号 = d.产品编号
WHERE @类型 = '1' ORDER BY t.rowid, d.rowid;
