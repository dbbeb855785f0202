-- 009 print data: the chosen orders (temp.Table1) in the chosen order, and their lines; the
-- orders printed together make one batch (打印批次, the sorting list's number).
UPDATE 订单 SET 打印批次 = strftime('%Y%m%d%H%M%S', 'now', 'localtime') || '-' || @WFPUSER
WHERE @类型 = '1' AND 订单编号 IN (SELECT 订单编号 FROM temp.Table1);
SELECT o.订单编号, o.收货人, o.联系电话, o.收货地址, coalesce(k.快递公司名称, '') AS 快递公司名称, o.快递单号, o.仓库, o.金额, o.买家留言
FROM temp.Table1 t JOIN 订单 o ON o.订单编号 = t.订单编号 LEFT JOIN 快递公司 k ON k.快递公司编号 = o.快递公司编号
ORDER BY CASE WHEN @查询类型 = '按快递单号' THEN o.快递单号 ELSE '' END, t.rowid;
SELECT d.订单编号, d.产品编号, coalesce(p.产品名称, '') AS 产品名称, d.数量, d.单价
FROM 订单明细 d JOIN temp.Table1 t ON t.订单编号 = d.订单编号 LEFT JOIN 产品 p ON p.产品编号 = d.产品编号 ORDER BY t.rowid, d.rowid;
