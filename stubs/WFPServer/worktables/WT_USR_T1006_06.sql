-- 005 验货: reset the inspection of order @Order, unless it has been shipped.
UPDATE 验货明细 SET 验货数量 = 0, 配货员 = ''
WHERE 订单编号 = @Order AND EXISTS (SELECT 1 FROM 订单 WHERE 订单编号 = @Order AND 发货状态 = '未发货');
UPDATE 订单 SET 验货状态 = '未验货', 验货人 = NULL, 验货时间 = NULL, 配货员 = '' WHERE 订单编号 = @Order AND 发货状态 = '未发货';
SELECT CASE WHEN changes() > 0 THEN '重置成功'
    WHEN EXISTS (SELECT 1 FROM 订单 WHERE 订单编号 = @Order) THEN '此订单已发货，不能重置'
    ELSE '没有此订单' END AS Message;
