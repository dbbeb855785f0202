-- 订单服务商 (VM): the uploaded records (table TradeServerList) are kept as downloaded records.
SELECT '写入订单服务商' || (SELECT COUNT(*) FROM temp.TradeServerList) || '条' AS 提示;
INSERT INTO 接口_下载记录 (主帐号, 店铺编号, 类型, 单号) SELECT IFNULL(@dbname, @Dbname), IFNULL(@shopid, @ShopId), '订单服务商', '' FROM temp.TradeServerList;
