-- 009 template settings: couriers' default templates (temp.快递模板) and the delivery, summary
-- and second-sort templates.
UPDATE 快递公司 SET 对应打印模板 = (SELECT t.对应打印模板 FROM temp.快递模板 t WHERE t.快递公司编号 = 快递公司.快递公司编号)
WHERE 快递公司编号 IN (SELECT 快递公司编号 FROM temp.快递模板);
INSERT OR REPLACE INTO 单据模板 VALUES ('发货单', @发货单模板编号);
INSERT OR REPLACE INTO 单据模板 VALUES ('汇总单', @汇总单模板编号);
INSERT OR REPLACE INTO 单据模板 VALUES ('二次分拣单', @二次分拣单模板编号);
SELECT '保存成功';
