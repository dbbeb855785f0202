-- 008 POS: the till's parameters.
SELECT 参数, 参数值 FROM POS_收银参数;
