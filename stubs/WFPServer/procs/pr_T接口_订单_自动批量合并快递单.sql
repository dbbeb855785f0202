-- 读取订单数据: orders of one shop to the same buyer and consignee not yet shipped (no waybill)
-- are merged: each gets the group's first order number as 合并单号.
SELECT '合并' || COUNT(*) || '单' AS 提示 FROM 订单 o JOIN 店铺 s ON s.店铺编号 = o.店铺编号
WHERE s.主帐号 || '.' = @Dbname AND IFNULL(o.快递单号, '') = '' AND IFNULL(o.合并单号, '') = ''
  AND EXISTS (SELECT 1 FROM 订单 x WHERE x.店铺编号 = o.店铺编号 AND x.买家 = o.买家 AND x.收货人 = o.收货人 AND IFNULL(x.快递单号, '') = '' AND x.订单编号 <> o.订单编号);
UPDATE 订单 SET 合并单号 = (SELECT MIN(x.订单编号) FROM 订单 x WHERE x.店铺编号 = 订单.店铺编号 AND x.买家 = 订单.买家 AND x.收货人 = 订单.收货人 AND IFNULL(x.快递单号, '') = '')
WHERE IFNULL(快递单号, '') = '' AND IFNULL(合并单号, '') = ''
  AND 店铺编号 IN (SELECT 店铺编号 FROM 店铺 WHERE 主帐号 || '.' = @Dbname)
  AND EXISTS (SELECT 1 FROM 订单 x WHERE x.店铺编号 = 订单.店铺编号 AND x.买家 = 订单.买家 AND x.收货人 = 订单.收货人 AND IFNULL(x.快递单号, '') = '' AND x.订单编号 <> 订单.订单编号);
