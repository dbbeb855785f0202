-- 005 验货: an order by waybill or order number (@ExpressWaybill) with its inspection lines, made
-- from the order lines on first load. Tables: order, lines, backup barcodes, suit barcodes,
-- suit contents.
INSERT OR IGNORE INTO 验货明细 (订单编号, 类型, 产品明细编号, 相关产品编号, 订货数量)
SELECT d.订单编号, d.类型, d.产品编号, d.产品编号, d.数量 FROM 订单明细 d JOIN 订单 o ON o.订单编号 = d.订单编号
WHERE (o.快递单号 = @ExpressWaybill OR o.订单编号 = @ExpressWaybill) ORDER BY d.rowid;
INSERT OR IGNORE INTO 验货明细 (订单编号, 类型, 产品明细编号, 相关产品编号, 订货数量)
SELECT d.订单编号, '套装', d.产品编号, m.产品编号, d.数量 * m.包含数量
FROM 订单明细 d JOIN 订单 o ON o.订单编号 = d.订单编号 JOIN 套装明细 m ON m.套装编号 = d.产品编号
WHERE (o.快递单号 = @ExpressWaybill OR o.订单编号 = @ExpressWaybill) AND d.类型 = '套装' ORDER BY d.rowid, m.rowid;
SELECT 订单编号, 验货状态, 订单类型, 订单状态 AS 付款状态, 处理状态, 发货状态, 打印状态, 是否货到付款, 是否开启强制验货,
    收货人, 配送方式, 快递单号, 支付方式, 金额 AS 订单金额, 运费, 配货员
FROM 订单 WHERE 快递单号 = @ExpressWaybill OR 订单编号 = @ExpressWaybill;
SELECT l.订单编号, l.类型, coalesce(p.品牌, '') AS 品牌, coalesce(p.产品名称, s.套装名称) AS 产品名称, l.相关产品编号 AS 产品编号,
    l.产品明细编号, l.相关产品编号, coalesce(p.规格, '') AS 规格, coalesce(p.条码, s.条码) AS 条形码,
    coalesce(p.单价, s.单价) AS 销售单价, l.订货数量, l.验货数量, l.配货员
FROM 验货明细 l JOIN 订单 o ON o.订单编号 = l.订单编号
LEFT JOIN 产品 p ON p.产品编号 = l.相关产品编号 LEFT JOIN 套装 s ON s.套装编号 = l.相关产品编号
WHERE o.快递单号 = @ExpressWaybill OR o.订单编号 = @ExpressWaybill ORDER BY l.rowid;
SELECT b.备用条形码, l.产品明细编号, l.相关产品编号
FROM 验货明细 l JOIN 订单 o ON o.订单编号 = l.订单编号 JOIN 产品备用条码 b ON b.产品编号 = l.相关产品编号
WHERE o.快递单号 = @ExpressWaybill OR o.订单编号 = @ExpressWaybill ORDER BY l.rowid;
SELECT s.条码 AS 条形码, l.产品明细编号
FROM 验货明细 l JOIN 订单 o ON o.订单编号 = l.订单编号 JOIN 套装 s ON s.套装编号 = l.产品明细编号
WHERE (o.快递单号 = @ExpressWaybill OR o.订单编号 = @ExpressWaybill) AND l.产品明细编号 = l.相关产品编号;
SELECT l.产品明细编号, m.产品编号 AS 相关产品编号, m.包含数量 AS 套装包含数量
FROM 验货明细 l JOIN 订单 o ON o.订单编号 = l.订单编号 JOIN 套装明细 m ON m.套装编号 = l.产品明细编号
WHERE (o.快递单号 = @ExpressWaybill OR o.订单编号 = @ExpressWaybill) AND l.产品明细编号 = l.相关产品编号;
