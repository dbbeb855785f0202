-- The jobs the engine runs.
SELECT 功能列表 FROM 接口_主体功能 WHERE 是否自动执行 = 1 ORDER BY rowid;
