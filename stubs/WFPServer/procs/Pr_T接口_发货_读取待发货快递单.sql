-- 批量发货: the shop's (@shoptype is the shop number) paid orders with a waybill, to ship.
SELECT o.订单编号 AS 系统编号, o.订单编号 AS 原始编号, o.订单编号 AS 交易编号, o.快递单号, '' AS 快递公司, '' AS btnid, '' AS mailType, o.店铺编号, o.收货人
FROM 订单 o JOIN 店铺 s ON s.店铺编号 = o.店铺编号
WHERE s.主帐号 || '.' = @dbname AND o.店铺编号 = @shoptype AND o.订单状态 = '已付款' AND IFNULL(o.快递单号, '') <> '';
