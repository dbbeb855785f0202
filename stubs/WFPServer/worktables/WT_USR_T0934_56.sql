-- 009: the saved query schemes.
SELECT 编号 AS objid, 方案名称 AS objname FROM 查询方案 ORDER BY 排序;
