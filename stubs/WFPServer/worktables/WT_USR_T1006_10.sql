-- 005 验货: save an order's boxes. Table1 (sent along): box number EC0307, order AC0018, waybill
-- EC0317, operator Objname, date TQ0001, price AM0024, product TC0013, packer TC0132, packing
-- date TQ0027, Identify. One row back when saved.
INSERT INTO 箱单 (箱单号, 订单编号, 快递单号, 操作员, 操作日期, 产品价格, 产品明细编号, 包装员, 包装日期, 标识号)
SELECT EC0307, AC0018, EC0317, Objname, TQ0001, AM0024, TC0013, TC0132, TQ0027, Identify FROM temp.Table1;
SELECT '保存成功' AS Message, changes() AS 行数 WHERE changes() > 0;
