-- 009: the couriers numbers can be generated for, with their number rule and last number.
SELECT 快递公司编号, 快递公司名称, 联想方式, coalesce((SELECT max(快递单号) FROM 订单 o WHERE o.快递公司编号 = k.快递公司编号), '') AS 最后单号
FROM 快递公司 k ORDER BY rowid;
