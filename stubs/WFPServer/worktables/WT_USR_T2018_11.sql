-- 010 批量发货: the log of one order shipped (or not) through the plug-in; a result of 0..2 marks
-- the order shipped, as pr_T接口_发货_批量写入发货日志 does for the engine.
INSERT INTO 接口_发货日志 (临时表, 主帐号, sysid, tid, out_sid, company_name, operation, runbatch, deliveryresult, requeststr, responeStr)
VALUES (@runbatch, rtrim(@dbname, '.'), @sysid, @tid, @out_sid, @company_name, @operation, @runbatch, CAST(@resultType AS INTEGER), @requeststr, @responeStr);
UPDATE 订单 SET 订单状态 = '已发货' WHERE 订单编号 = @sysid AND CAST(@resultType AS INTEGER) <= 2;
SELECT CASE WHEN CAST(@resultType AS INTEGER) <= 2 THEN '发货成功' ELSE '发货失败' END || ':' || @tid AS 提示;
