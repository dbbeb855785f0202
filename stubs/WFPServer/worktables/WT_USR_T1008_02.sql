-- 007 server order calls: the orders inspected between @开始日期 and @结束日期 (dates).
SELECT 订单编号, 验货人, 验货时间, 产品数 FROM 验货记录 WHERE date(验货时间) BETWEEN @开始日期 AND @结束日期 ORDER BY 验货时间;
