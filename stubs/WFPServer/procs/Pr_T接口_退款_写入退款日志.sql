-- 批量退款: one refund's result.
UPDATE 接口_平台请求 SET 状态 = 1, 结果 = @resultType || ' ' || IFNULL(@responeStr, '') WHERE 类型 = '退款' AND 订单编号 = @tid AND 主帐号 || '.' = @dbname;
SELECT changes() AS 提示;
