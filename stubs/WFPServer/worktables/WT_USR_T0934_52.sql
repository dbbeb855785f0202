-- 009 mark printed / cancel the mark (标记类型) for the orders of temp.Table1. Held orders are
-- marked only when the user confirmed them (挂起且打印 = 1); otherwise they are listed.
UPDATE 订单 SET 打印状态 = '1' WHERE @标记类型 = '标记打印' AND 订单编号 IN (SELECT 订单编号 FROM temp.Table1)
    AND (是否挂起 <> '1' OR @挂起且打印 = '1');
UPDATE 订单 SET 打印状态 = '0' WHERE @标记类型 = '取消打印' AND 订单编号 IN (SELECT 订单编号 FROM temp.Table1);
-- A mark was logged by WT_USR_T0934_18 (sent first); a cancel is logged here.
INSERT INTO 打印日志 SELECT o.订单编号, o.快递单号, @标记类型, @WFPUSER, @IP地址, datetime('now', 'localtime')
FROM 订单 o WHERE @标记类型 = '取消打印' AND o.订单编号 IN (SELECT 订单编号 FROM temp.Table1) AND o.打印状态 = '0';
SELECT @标记类型 || '完成：' || (SELECT count(*) FROM 订单 WHERE 订单编号 IN (SELECT 订单编号 FROM temp.Table1)
    AND 打印状态 = CASE @标记类型 WHEN '取消打印' THEN '0' ELSE '1' END) || ' 单';
SELECT 订单编号, 快递单号 FROM 订单 WHERE @标记类型 = '标记打印' AND @挂起且打印 <> '1' AND 是否挂起 = '1'
    AND 订单编号 IN (SELECT 订单编号 FROM temp.Table1);
