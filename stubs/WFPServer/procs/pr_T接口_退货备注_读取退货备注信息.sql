-- 退货备注: the shop's return notes waiting to go to the platform.
SELECT 订单编号 AS 系统编号, 订单编号 AS 原始编号, 内容 AS 备注 FROM 接口_平台请求 WHERE 类型 = '退货备注' AND 状态 = 0 AND 店铺编号 = @shopid AND 主帐号 || '.' = @dbname;
