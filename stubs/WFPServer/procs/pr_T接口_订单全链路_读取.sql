-- 订单全链路: the shop's shipped orders whose trace goes to the platform.
SELECT 订单编号, 快递单号, 订单状态 FROM 订单 WHERE 店铺编号 = @shopid AND 订单状态 = '已发货';
