-- 009: a query scheme's conditions (key) and the query text made of them.
UPDATE 查询方案 SET 条件 = @key, 语句 = @sql WHERE 编号 = CAST(@编号 AS INTEGER);
