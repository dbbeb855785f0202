-- 009: a query scheme added (新增), changed (修改) or deleted (删除).
INSERT INTO 查询方案 (方案名称, 排序, 操作员) SELECT @方案名称, CAST(@排序 AS INTEGER), @WFPUSER WHERE @类型 = '新增';
UPDATE 查询方案 SET 方案名称 = @方案名称, 排序 = CAST(@排序 AS INTEGER) WHERE @类型 = '修改' AND 编号 = CAST(@编号 AS INTEGER);
DELETE FROM 查询方案 WHERE @类型 = '删除' AND 编号 = CAST(@编号 AS INTEGER);
