-- 009: orders (temp.Table1) marked for the external courier module.
UPDATE 订单 SET 外接快递打印 = '1' WHERE 订单编号 IN (SELECT 订单编号 FROM temp.Table1);
SELECT '标记成功';
