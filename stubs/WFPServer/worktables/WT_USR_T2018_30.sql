-- 生成订单 (VM): the uploaded records (table CreateTrade) are kept as downloaded records.
SELECT '写入生成订单' || (SELECT COUNT(*) FROM temp.CreateTrade) || '条' AS 提示;
INSERT INTO 接口_下载记录 (主帐号, 店铺编号, 类型, 单号) SELECT IFNULL(@dbname, @Dbname), IFNULL(@shopid, @ShopId), '生成订单', '' FROM temp.CreateTrade;
