-- 008 POS: the receipt template (模板文件) for @WFPUSER: the system one when @模板类型 is 系统, else the
-- user's own, else the system one.
SELECT 模板文件 FROM 打印模板 WHERE 模板编号 = 'pos001'
    AND (类型 = '系统' OR (coalesce(@模板类型, '') <> '系统' AND 操作员 = @WFPUSER))
ORDER BY CASE 类型 WHEN '系统' THEN 1 ELSE 0 END LIMIT 1;
