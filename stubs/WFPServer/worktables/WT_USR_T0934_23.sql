-- 009 import preview: the imported rows (temp.Table1: 订单编号, 收货人, 物流公司, 快递单号) checked
-- against the orders.
SELECT t.订单编号, t.收货人, t.物流公司, t.快递单号,
    CASE WHEN o.订单编号 IS NULL THEN '订单不存在' WHEN coalesce(o.快递单号, '') <> '' THEN '已有单号' ELSE '可导入' END AS 状态
FROM temp.Table1 t LEFT JOIN 订单 o ON o.订单编号 = t.订单编号 ORDER BY t.rowid;
