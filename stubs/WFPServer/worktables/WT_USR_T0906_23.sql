-- 008 POS: saves the till's parameters (each sent as a parameter of its name); 提示 1 when saved.
UPDATE POS_收银参数 SET 参数值 = CASE 参数 WHEN '混合支付是否输入用户密码' THEN coalesce(@混合支付是否输入用户密码, 参数值)
    WHEN '改价小于原价' THEN coalesce(@改价小于原价, 参数值) WHEN 'pos是否打印' THEN coalesce(@pos是否打印, 参数值) ELSE 参数值 END;
SELECT '1' AS 提示;
