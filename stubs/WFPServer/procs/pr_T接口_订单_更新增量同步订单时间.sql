-- 同步订单 (incremental): the time the shop's download reached.
INSERT OR REPLACE INTO 接口_增量时间 (店铺编号, 类型, 增量时间) VALUES (@ShopId, @Type, @IncrementTime);
SELECT '更新成功' AS 提示;
