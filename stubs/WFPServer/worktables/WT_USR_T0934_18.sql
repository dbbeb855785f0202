-- 009 mark printed (first call): the marking is logged.
INSERT INTO 打印日志 SELECT o.订单编号, o.快递单号, @标记类型, @WFPUSER, @IP地址, datetime('now', 'localtime')
FROM 订单 o WHERE o.订单编号 IN (SELECT 订单编号 FROM temp.Table1);
SELECT '记录成功';
