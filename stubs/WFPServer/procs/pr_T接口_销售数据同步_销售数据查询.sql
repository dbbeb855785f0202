-- 同步销售数据: the order lines sold in the time range.
SELECT o.订单编号, o.店铺编号, d.产品编号, d.数量, d.单价, o.下单时间 FROM 订单明细 d JOIN 订单 o ON o.订单编号 = d.订单编号
WHERE o.下单时间 BETWEEN @starttime AND @endtime;
