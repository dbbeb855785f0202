-- 批量退款: the shop's refunds waiting to be made.
SELECT 订单编号 AS 系统编号, 订单编号 AS tid, 内容 AS 退款单号 FROM 接口_平台请求 WHERE 类型 = '退款' AND 状态 = 0 AND 店铺编号 = @shopid AND 主帐号 || '.' = @dbname;
