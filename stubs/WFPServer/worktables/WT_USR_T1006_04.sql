-- 005 验货: submit an inspected order. Table1 (sent along): ExpressWaybill (the order number),
-- PickingMember. Marks the order 已验货 by @CurrentUser, its lines complete, and logs it.
UPDATE 订单 SET 验货状态 = '已验货', 验货人 = @CurrentUser, 验货时间 = datetime('now', 'localtime'),
    配货员 = coalesce((SELECT PickingMember FROM temp.Table1 LIMIT 1), '')
WHERE 订单编号 = (SELECT ExpressWaybill FROM temp.Table1 LIMIT 1) AND 验货状态 NOT LIKE '已验货%';
SELECT CASE WHEN changes() > 0 THEN '提交成功'
    WHEN EXISTS (SELECT 1 FROM 订单 WHERE 订单编号 = (SELECT ExpressWaybill FROM temp.Table1 LIMIT 1)) THEN '此订单已验货'
    ELSE '没有此订单' END AS Msg;
INSERT INTO 验货记录 (订单编号, 验货人, 验货时间, 产品数)
SELECT 订单编号, 验货人, 验货时间, (SELECT coalesce(sum(订货数量), 0) FROM 验货明细 l WHERE l.订单编号 = 订单.订单编号 AND NOT (l.类型 = '套装' AND l.产品明细编号 = l.相关产品编号))
FROM 订单 WHERE 订单编号 = (SELECT ExpressWaybill FROM temp.Table1 LIMIT 1) AND changes() > 0;
UPDATE 验货明细 SET 验货数量 = 订货数量, 配货员 = coalesce((SELECT PickingMember FROM temp.Table1 LIMIT 1), '')
WHERE 订单编号 = (SELECT ExpressWaybill FROM temp.Table1 LIMIT 1) AND NOT (类型 = '套装' AND 产品明细编号 = 相关产品编号);
