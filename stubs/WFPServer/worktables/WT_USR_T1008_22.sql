-- 011 packing: the order to weigh by order or waybill number (@UpOrderNo the one weighed before; the
-- same again only with @IsSelectSame 1).
SELECT CASE WHEN 发货状态 = '已发货' THEN '订单已发货' WHEN 订单编号 = @UpOrderNo AND @IsSelectSame <> '1' THEN '此订单刚称过重' END AS Msg,
    订单编号, 收货人, 配送方式, 快递单号, 重量
FROM 订单 WHERE 订单编号 = @OrderNo OR (快递单号 = @OrderNo AND 快递单号 <> '');
