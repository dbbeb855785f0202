-- 008 POS: the receipt template (模板文件) for @WFPUSER: the system one (pos001) when @模板类型 is 系统,
-- else the user's own (pos001/<user>), else the system one.
SELECT CAST(模板内容 AS BLOB) AS 模板文件 FROM 打印模板
WHERE 模板编号 = 'pos001' OR (coalesce(@模板类型, '') <> '系统' AND 模板编号 = 'pos001/' || @WFPUSER)
ORDER BY length(模板编号) DESC LIMIT 1;
