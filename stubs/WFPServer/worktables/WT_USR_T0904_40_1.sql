-- 007 sync: how many rows of 分销商等级价格 (WFPUSER_T0316) changed since @maxrowver, in pages of 2.
SELECT count(*) AS 总记录, 2 AS 显示条数, (count(*) + 1) / 2 AS 总页数 FROM POS_分销商等级价格 WHERE rowver > CAST(@maxrowver AS INTEGER);
