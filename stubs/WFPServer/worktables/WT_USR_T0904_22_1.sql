-- 007 order number: a new order number for @WFPUSER (PS + yyMMdd + S + a sequence of the day, ten
-- apart so that the till's own renumbering stays unique), whether out-of-stock products show, and
-- whether a distributor's prepaid payment asks for the password.
INSERT OR IGNORE INTO 订单号 VALUES (substr(strftime('%Y%m%d', 'now', 'localtime'), 3), 0);
UPDATE 订单号 SET 序号 = 序号 + 10 WHERE 日期 = substr(strftime('%Y%m%d', 'now', 'localtime'), 3);
SELECT 'PS' || 日期 || 'S' || 序号 AS 订单编号 FROM 订单号 WHERE 日期 = substr(strftime('%Y%m%d', 'now', 'localtime'), 3);
SELECT '1' AS 显示负库存;
SELECT '1' AS 验证密码;
