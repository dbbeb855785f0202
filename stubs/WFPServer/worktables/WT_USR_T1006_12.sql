-- 005 验货: hang a half-inspected order. Table1 (sent along): order AC0018, product TC0013 (a
-- product line's 产品明细编号, a suit line's 相关产品编号), inspected count AI0032.
UPDATE 验货明细 SET 验货数量 = (SELECT CAST(t.AI0032 AS INTEGER) FROM temp.Table1 t WHERE t.AC0018 = 验货明细.订单编号
    AND t.TC0013 = CASE 验货明细.类型 WHEN '单品' THEN 验货明细.产品明细编号 ELSE 验货明细.相关产品编号 END LIMIT 1)
WHERE EXISTS (SELECT 1 FROM temp.Table1 t WHERE t.AC0018 = 验货明细.订单编号
    AND t.TC0013 = CASE 验货明细.类型 WHEN '单品' THEN 验货明细.产品明细编号 ELSE 验货明细.相关产品编号 END);
UPDATE 订单 SET 验货状态 = '未验货|已挂单' WHERE 订单编号 IN (SELECT AC0018 FROM temp.Table1) AND 验货状态 LIKE '未验货%';
SELECT CASE WHEN EXISTS (SELECT 1 FROM 订单 WHERE 订单编号 IN (SELECT AC0018 FROM temp.Table1)) THEN '更新成功' ELSE '没有此订单' END AS Message;
