-- 同步订单: the shop's orders to download again; the list is cleared.
SELECT 订单编号 FROM 接口_待下载订单 WHERE 店铺编号 = @shopId;
DELETE FROM 接口_待下载订单 WHERE 店铺编号 = @shopId;
