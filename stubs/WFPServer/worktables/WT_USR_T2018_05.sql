-- 010 shop tools: the log of a stock update, delisting or listing in shop @shopid: one row per
-- item acted on (the ticked rows of the tools' item table, with the platform's answer).
INSERT INTO 接口_上下架日志 (主帐号, 店铺编号, 平台, 商品数字id, 商品属性, 条形码, 图片库存, 操作结果, 操作员)
SELECT rtrim(@dbname, '.'), @shopid, @platform, 商品数字id, 商品属性, 条形码, 图片库存, 操作结果, @WFPUSER FROM temp.Table1;
SELECT '写入操作日志' || changes() || '条' AS 提示;
