-- 全链路 (VM): the uploaded records (table Table1) are kept as downloaded records.
SELECT '写入全链路' || (SELECT COUNT(*) FROM temp.Table1) || '条' AS 提示;
INSERT INTO 接口_下载记录 (主帐号, 店铺编号, 类型, 单号) SELECT IFNULL(@dbname, @Dbname), IFNULL(@shopid, @ShopId), '全链路', '' FROM temp.Table1;
