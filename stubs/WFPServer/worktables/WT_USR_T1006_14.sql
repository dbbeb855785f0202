-- 005 验货: today's inspection ranking; first the row of @userName, then everyone's.
WITH r AS (SELECT 验货人 AS 验货员, count(DISTINCT 订单编号) AS 验货订单数, sum(产品数) AS 验货产品数
    FROM 验货记录 WHERE date(验货时间) = date('now', 'localtime') GROUP BY 验货人)
SELECT * FROM (SELECT RANK() OVER (ORDER BY 验货订单数 DESC, 验货产品数 DESC) AS 名次, 验货员, 验货订单数, 验货产品数 FROM r)
WHERE 验货员 = @userName;
WITH r AS (SELECT 验货人 AS 验货员, count(DISTINCT 订单编号) AS 验货订单数, sum(产品数) AS 验货产品数
    FROM 验货记录 WHERE date(验货时间) = date('now', 'localtime') GROUP BY 验货人)
SELECT RANK() OVER (ORDER BY 验货订单数 DESC, 验货产品数 DESC) AS 名次, 验货员, 验货订单数, 验货产品数 FROM r ORDER BY 名次;
