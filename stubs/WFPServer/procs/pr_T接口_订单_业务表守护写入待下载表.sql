-- 读取订单数据 guard: moved transit orders that the business table lacks are listed for download again.
SELECT '待下载' || COUNT(*) || '单' AS 提示 FROM 接口_订单中转 t
WHERE t.状态 = 1 AND t.主帐号 || '.' = @Dbname AND NOT EXISTS (SELECT 1 FROM 订单 o WHERE o.订单编号 = t.订单编号)
  AND NOT EXISTS (SELECT 1 FROM 接口_待下载订单 w WHERE w.店铺编号 = t.店铺编号 AND w.订单编号 = t.订单编号);
INSERT OR IGNORE INTO 接口_待下载订单 (主帐号, 店铺编号, 订单编号)
SELECT 主帐号, 店铺编号, 订单编号 FROM 接口_订单中转 t
WHERE t.状态 = 1 AND t.主帐号 || '.' = @Dbname AND NOT EXISTS (SELECT 1 FROM 订单 o WHERE o.订单编号 = t.订单编号);
