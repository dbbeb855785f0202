-- 010 shop tools: the results of a stock update, delisting or listing in shop @shopid, one a ticked
-- item, filed as the engine files its listing results (records of kind 上下架).
INSERT INTO 接口_下载记录 (主帐号, 店铺编号, 类型, 单号, 内容, 批次号)
SELECT rtrim(@dbname, '.'), @shopid, '上下架', 商品数字id,
  IFNULL(条形码, '') || ' ' || IFNULL(商品属性, '') || ' 库存' || IFNULL(图片库存, '') || ' ' || IFNULL(操作结果, '') || ' (' || @WFPUSER || ')', '' FROM temp.Table1;
SELECT '写入操作日志' || changes() || '条' AS 提示;
