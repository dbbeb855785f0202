-- 支付宝对账单 (VM): the uploaded records (table PayAccount) are kept as downloaded records.
SELECT '写入支付宝对账单' || (SELECT COUNT(*) FROM temp.PayAccount) || '条' AS 提示;
INSERT INTO 接口_下载记录 (主帐号, 店铺编号, 类型, 单号) SELECT IFNULL(@dbname, @Dbname), IFNULL(@shopid, @ShopId), '支付宝对账单', '' FROM temp.PayAccount;
