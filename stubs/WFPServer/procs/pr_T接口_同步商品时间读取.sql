-- 同步商品: when the account's items were last downloaded.
SELECT IFNULL(MAX(更新时间), '') AS 同步时间 FROM 接口_网店产品 WHERE 主帐号 = @dbname OR 主帐号 || '.' = @dbname;
