-- 009: the query schemes.
SELECT 编号, 方案名称, 排序, 条件 FROM 查询方案 ORDER BY 排序, 编号;
