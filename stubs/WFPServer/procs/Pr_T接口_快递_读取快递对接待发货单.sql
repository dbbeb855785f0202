-- 同步待发货单: the account's paid orders without a waybill, then their lines.
SELECT o.订单编号, o.店铺编号, o.买家, o.收货人, o.金额, o.下单时间 FROM 订单 o JOIN 店铺 s ON s.店铺编号 = o.店铺编号
WHERE s.主帐号 || '.' = @dbname AND o.订单状态 = '已付款' AND IFNULL(o.快递单号, '') = '';
SELECT d.订单编号, d.产品编号, d.数量, d.单价 FROM 订单明细 d JOIN 订单 o ON o.订单编号 = d.订单编号 JOIN 店铺 s ON s.店铺编号 = o.店铺编号
WHERE s.主帐号 || '.' = @dbname AND o.订单状态 = '已付款' AND IFNULL(o.快递单号, '') = '';
