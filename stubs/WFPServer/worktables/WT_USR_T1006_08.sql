-- 005 验货: the parameters (code Objname, value Objjc).
SELECT Objname, Objjc, 参数名称 FROM 系统参数 ORDER BY Objname;
