-- 009 generated tracking numbers (temp.Table1: objid, 订单编号, 快递公司, 快递单号) saved for the
-- courier; an order's existing number is kept unless 是否覆盖 = 1.
UPDATE 订单 SET 快递单号 = (SELECT t.快递单号 FROM temp.Table1 t WHERE t.订单编号 = 订单.订单编号), 快递公司编号 = @快递公司
WHERE 订单编号 IN (SELECT 订单编号 FROM temp.Table1) AND (coalesce(快递单号, '') = '' OR @是否覆盖 = '1');
SELECT changes() AS 生成数;
