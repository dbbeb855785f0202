-- 订单商家全链路: the shop's orders whose seller trace goes to the platform.
SELECT 订单编号, 快递单号, 订单状态 FROM 订单 WHERE 店铺编号 = @shopid;
