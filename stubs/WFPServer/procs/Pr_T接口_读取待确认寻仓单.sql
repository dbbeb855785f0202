-- 寻仓单确认仓库: the shop's delivery-request orders waiting for a warehouse.
SELECT 订单编号, 内容 AS 仓库 FROM 接口_平台请求 WHERE 类型 = '寻仓单' AND 状态 = 0 AND 店铺编号 = @shopid AND 主帐号 || '.' = @dbname;
