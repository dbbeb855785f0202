-- 011 packing: records order @OrderNo's weight, weigher and packer (and the material used).
UPDATE 订单 SET 重量 = CAST(@Weight AS REAL), 称重员 = @WeightMembers, 包装员 = @MembersPackage
WHERE 订单编号 = @OrderNo AND 发货状态 <> '已发货';
INSERT INTO 称重记录 SELECT @OrderNo, CAST(@Weight AS REAL), @WeightMembers, @MembersPackage, @ProductID, datetime('now', 'localtime') WHERE changes() > 0;
SELECT CASE WHEN EXISTS (SELECT 1 FROM 订单 WHERE 订单编号 = @OrderNo AND 重量 = CAST(@Weight AS REAL)) THEN '更新成功' ELSE '没有此订单或已发货' END AS Msg;
