-- 009: the print parameters (编码, 值), read again before each print.
SELECT 编码, 值 FROM 打印参数;
