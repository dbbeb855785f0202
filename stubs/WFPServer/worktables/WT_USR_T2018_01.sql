-- 010 shop tools: the account's (@Dbname "demo.") shops for the shop lists. 代码 is the shop as
-- BaseClass.ShopInfoParse reads it: 店铺编号|店铺名称|平台|key1|key2|key3|key4|plug-in file (of the
-- platform's 同步订单)|order states (of the shop's 同步订单)|key5|key6. A shop without its first key
-- is named [授权码填写错误]. Then the minutes between two moves of orders into the business tables.
SELECT s.店铺编号,
  CASE WHEN IFNULL(s.key1, '') = '' THEN '[授权码填写错误]' ELSE '[' || s.平台 || ']' END || s.店铺名称 AS 平台店铺名称,
  s.店铺名称,
  s.店铺编号 || '|' || s.店铺名称 || '|' || s.平台 || '|' || IFNULL(s.key1, '') || '|' || IFNULL(s.key2, '') || '|' || IFNULL(s.key3, '')
    || '|' || IFNULL(s.key4, '') || '|' || IFNULL(p.文件, '') || '|' || IFNULL(f.单据状态, '') || '|' || IFNULL(s.key5, '') || '|' || IFNULL(s.key6, '') AS 代码
FROM 店铺 s
LEFT JOIN 接口_平台插件 p ON p.平台类型 = s.平台 AND p.功能 = '同步订单'
LEFT JOIN 接口_店铺功能 f ON f.主帐号 = s.主帐号 AND f.店铺编号 = s.店铺编号 AND f.功能 = '同步订单'
WHERE s.主帐号 || '.' = @Dbname AND s.是否启用 = '1'
ORDER BY s.店铺编号;
SELECT IFNULL(MIN(同步间隔), '10') AS 时间间隔 FROM 接口_店铺功能 WHERE 主帐号 || '.' = @Dbname AND 功能 = '读取订单数据';
