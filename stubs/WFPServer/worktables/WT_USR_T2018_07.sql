-- 010 同步订单: the pending-download list of shop @shopId (account @Dbname): 读取 marks what it
-- lists with a new batch, 删除 clears that batch (@runbattch).
--@out type=读取
UPDATE 接口_待下载订单 SET 批次号 = (SELECT lower(hex(randomblob(16))))
WHERE 主帐号 = @Dbname AND 店铺编号 = @shopId AND 批次号 IS NULL;
SELECT 订单编号, 批次号 AS runbattch FROM 接口_待下载订单 WHERE 主帐号 = @Dbname AND 店铺编号 = @shopId ORDER BY 记录时间;
--@out type=删除
DELETE FROM 接口_待下载订单 WHERE 主帐号 = @Dbname AND 店铺编号 = @shopId AND 批次号 = @runbattch;
SELECT '清空待下载' || changes() || '单' AS 提示;
