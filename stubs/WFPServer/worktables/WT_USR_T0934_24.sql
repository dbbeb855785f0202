-- 009 import: the tracking numbers of temp.Table1 saved (an existing one only when 是否更新 = 1),
-- the courier found by name; the reply is the number of orders updated.
UPDATE 订单 SET 快递单号 = (SELECT t.快递单号 FROM temp.Table1 t WHERE t.订单编号 = 订单.订单编号),
    快递公司编号 = coalesce((SELECT k.快递公司编号 FROM temp.Table1 t JOIN 快递公司 k ON k.快递公司名称 = t.物流公司 WHERE t.订单编号 = 订单.订单编号), 快递公司编号)
WHERE 订单编号 IN (SELECT 订单编号 FROM temp.Table1 WHERE coalesce(快递单号, '') <> '') AND (coalesce(快递单号, '') = '' OR @是否更新 = '1');
SELECT changes();
