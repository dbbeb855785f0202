-- 007 server order calls: an order sent along (Table1: 订单编号, 金额) is added as 未付款 by @WFPUSER.
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 收银员)
SELECT 订单编号, '', @WFPUSER, '', '', '未付款', 金额, datetime('now', 'localtime'), @WFPUSER FROM temp.Table1;
SELECT changes() AS 行数, '添加成功' AS 提示;
