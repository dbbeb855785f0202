-- 009: a system parameter's value.
SELECT Objjc FROM 系统参数 WHERE Objname = @参数名;
