-- 经销单明细 (VM): the uploaded records (table Po_DetailedTrade) are kept as downloaded records.
SELECT '写入经销单明细' || (SELECT COUNT(*) FROM temp.Po_DetailedTrade) || '条' AS 提示;
INSERT INTO 接口_下载记录 (主帐号, 店铺编号, 类型, 单号) SELECT IFNULL(@dbname, @Dbname), IFNULL(@shopid, @ShopId), '经销单明细', '' FROM temp.Po_DetailedTrade;
