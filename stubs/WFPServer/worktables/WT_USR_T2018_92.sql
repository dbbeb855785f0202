-- 订单优惠 (VM): the uploaded records (table OrderPreferential) are kept as downloaded records.
SELECT '写入订单优惠' || (SELECT COUNT(*) FROM temp.OrderPreferential) || '条' AS 提示;
INSERT INTO 接口_下载记录 (主帐号, 店铺编号, 类型, 单号) SELECT IFNULL(@dbname, @Dbname), IFNULL(@shopid, @ShopId), '订单优惠', '' FROM temp.OrderPreferential;
