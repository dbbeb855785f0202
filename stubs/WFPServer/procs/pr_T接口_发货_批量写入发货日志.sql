-- 批量发货: the orders the log page @table1 shipped (deliveryresult 0..2) are marked 已发货.
SELECT '发货' || COUNT(*) || '单' AS 提示 FROM 接口_发货日志 WHERE 临时表 = @table1 AND deliveryresult <= 2;
UPDATE 订单 SET 订单状态 = '已发货' WHERE 订单编号 IN (SELECT sysid FROM 接口_发货日志 WHERE 临时表 = @table1 AND deliveryresult <= 2);
