-- Writes the uploaded rows (a table named @exectype) into staging table @temTableName.
--@out exectype=DeliveryLog
INSERT INTO 接口_发货日志 (临时表, 主帐号, sysid, tid, out_sid, company_name, operation, runbatch, deliveryresult, requeststr, responeStr)
SELECT @temTableName, @dbname, sysid, tid, out_sid, company_name, operation, runbatch, deliveryresult, requeststr, responeStr FROM temp.DeliveryLog;
SELECT '写入成功' AS msg;
--@out
SELECT '不支持的写入类型 ' || @exectype AS msg;
