-- 009: a template deleted.
DELETE FROM 打印模板 WHERE 模板编号 = @模板编号;
