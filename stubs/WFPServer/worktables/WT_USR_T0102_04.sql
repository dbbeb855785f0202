-- 008 POS: a customer's prepaid balance (AM0002), only with the right password.
SELECT 预付款余额 AS AM0002 FROM 客户 WHERE 客户编码 = @EC0151 AND 密码 = @Pwd;
