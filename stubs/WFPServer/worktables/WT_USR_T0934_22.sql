-- 009 template upload (temp.模板: 模板编号, 模板名称, 模板内容): a new template (上传类型 新增,
-- numbered here) or a changed layout.
INSERT INTO 打印模板 SELECT 'TPL' || (SELECT count(*) + 1 FROM 打印模板), 模板名称, @模板类型, 模板内容 FROM temp.模板 WHERE @上传类型 = '新增';
UPDATE 打印模板 SET 模板内容 = (SELECT 模板内容 FROM temp.模板 t WHERE t.模板编号 = 打印模板.模板编号)
WHERE @上传类型 = '修改' AND 模板编号 IN (SELECT 模板编号 FROM temp.模板);
SELECT '上传成功';
