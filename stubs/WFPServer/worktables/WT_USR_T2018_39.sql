-- 修改订单 (VM): the uploaded records (table ModifyTrade) are kept as downloaded records.
SELECT '写入修改订单' || (SELECT COUNT(*) FROM temp.ModifyTrade) || '条' AS 提示;
INSERT INTO 接口_下载记录 (主帐号, 店铺编号, 类型, 单号) SELECT IFNULL(@dbname, @Dbname), IFNULL(@shopid, @ShopId), '修改订单', '' FROM temp.ModifyTrade;
