-- 009: a tracking number edited in the grid.
UPDATE 订单 SET 快递单号 = @快递单号 WHERE 订单编号 = @订单编号;
SELECT CASE WHEN changes() > 0 THEN '修改成功' ELSE '修改失败：订单[' || @订单编号 || ']不存在' END;
