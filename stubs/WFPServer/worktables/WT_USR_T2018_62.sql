-- Writes the uploaded rows (a table named @exectype) into staging table @temTableName.
--@out exectype=DeliveryLog
INSERT INTO 接口_发货日志 (临时表, 主帐号, sysid, tid, out_sid, company_name, operation, runbatch, deliveryresult, requeststr, responeStr)
SELECT @temTableName, @dbname, sysid, tid, out_sid, company_name, operation, runbatch, deliveryresult, requeststr, responeStr FROM temp.DeliveryLog;
SELECT '写入成功' AS msg;
--@out exectype=shopToken
UPDATE 店铺 SET key3 = (SELECT t.apptoken FROM temp.shopToken t WHERE t.店铺编号 = 店铺.店铺编号),
  key4 = (SELECT t.刷新令牌 FROM temp.shopToken t WHERE t.店铺编号 = 店铺.店铺编号),
  到期时间 = (SELECT t.到期时间 FROM temp.shopToken t WHERE t.店铺编号 = 店铺.店铺编号)
WHERE 店铺编号 IN (SELECT 店铺编号 FROM temp.shopToken);
INSERT INTO 接口_下载记录 (主帐号, 店铺编号, 类型, 单号, 内容, 批次号) SELECT @dbname, 店铺编号, '授权码', 店铺编号, 到期时间, @temTableName FROM temp.shopToken;
SELECT '写入成功' AS msg;
--@out exectype=同步评价
-- Staged without a shop: pr_T接口_扩展功能_评价信息_插入 files them under theirs.
INSERT INTO 接口_下载记录 (主帐号, 店铺编号, 类型, 单号, 内容, 批次号) SELECT @dbname, '', '评价', 交易编号, 评价结果 || ' ' || 评价内容, @temTableName FROM temp.TradeRate;
SELECT '写入成功' AS msg;
--@out
SELECT '不支持的写入类型 ' || @exectype AS msg;
