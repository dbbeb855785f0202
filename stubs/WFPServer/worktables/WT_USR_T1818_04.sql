-- 008 POS: saves the user's receipt template (Table1: 模板编号, 模板名称, 操作员, TC0366, 模板文件) as
-- pos001/<user> among the print templates.
INSERT OR REPLACE INTO 打印模板 SELECT 模板编号 || '/' || 操作员, 模板名称, 'pos用户', CAST(模板文件 AS TEXT) FROM temp.Table1;
SELECT '上传成功' AS 提示;
