-- 007 sync: how many customers (WFPUSER_C1103) changed since @maxrowver, in pages of 2.
SELECT count(*) AS 总记录, 2 AS 显示条数, (count(*) + 1) / 2 AS 总页数 FROM 客户 WHERE rowver > CAST(@maxrowver AS INTEGER);
