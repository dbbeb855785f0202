-- 同步退款单 (VM): the downloaded refunds (table RefundsData) are kept.
SELECT '写入退款单' || (SELECT COUNT(*) FROM temp.RefundsData) || '条' AS 提示;
INSERT INTO 接口_下载记录 (主帐号, 店铺编号, 类型, 单号, 内容)
SELECT @Dbname, @ShopId, '退款单', 退款单号, 外部订单编号 || ' ' || 退款状态 FROM temp.RefundsData;
