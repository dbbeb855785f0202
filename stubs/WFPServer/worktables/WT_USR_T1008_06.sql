-- 011 packing: the packers ranked by the orders they weighed today, with @UserName's place.
SELECT 称重员, count(*) AS 订单数, CASE WHEN 称重员 = @UserName THEN '我' ELSE '' END AS 本人
FROM 称重记录 WHERE date(时间) = date('now', 'localtime') GROUP BY 称重员 ORDER BY 订单数 DESC;
