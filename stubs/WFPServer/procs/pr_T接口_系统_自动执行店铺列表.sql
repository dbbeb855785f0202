-- The shops that run job @Type (all accounts when @dbname is empty), with their settings and
-- the plug-in the platform's job calls; a shop's job is left out while it is paused (是否暂停 1),
-- and the pause list stops a worker already running.
--@rs Type=读取订单数据
-- 读取订单数据 runs once per account and calls no plug-in.
SELECT f.主帐号, '读取订单数据' AS 操作类型, MIN(f.同步间隔) AS 同步间隔
FROM 接口_店铺功能 f JOIN 店铺 s ON s.店铺编号 = f.店铺编号 AND s.主帐号 = f.主帐号
WHERE f.功能 = @Type AND s.是否启用 = '1' AND f.是否暂停 = 0 AND (IFNULL(@dbname, '') = '' OR f.主帐号 = @dbname)
GROUP BY f.主帐号;
--@rs
SELECT s.*, s.平台 AS 平台类型, f.功能 AS 操作类型, f.同步间隔, f.同步方式, f.单据状态, f.开始时间, f.结束时间, f.增量开始时间, f.状态必传, f.分页条数, f.门店编号,
  f.失败重试次数, f.线程数, '' AS 开始页码, '' AS 结束页码, p.文件, p.类, p.方法, '' AS 服务器
FROM 接口_店铺功能 f JOIN 店铺 s ON s.店铺编号 = f.店铺编号 AND s.主帐号 = f.主帐号
JOIN 接口_平台插件 p ON p.平台类型 = s.平台 AND p.功能 = f.功能
WHERE f.功能 = @Type AND s.是否启用 = '1' AND f.是否暂停 = 0 AND (IFNULL(@dbname, '') = '' OR f.主帐号 = @dbname)
ORDER BY f.主帐号, f.店铺编号;
