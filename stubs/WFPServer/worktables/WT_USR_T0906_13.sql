-- 008 POS: a paid order uploaded by the till. Table1: the order (WFPUSER_T0404 columns), Table2: its
-- lines (AC0018, TC0013, EI0734, AM0024 …), Table3: its payment (订单编号, 支付方式, 金额; 'cash' is the
-- customer's prepaid balance, taken from it). Replies 提示 (下单成功, or why not), then the payment,
-- the receipt's lines (订单明细信息) and the order (订单信息).
CREATE TEMP TABLE 检查 AS SELECT CASE
    WHEN EXISTS (SELECT 1 FROM 订单 WHERE 订单编号 = (SELECT AC0018 FROM temp.Table1 LIMIT 1)) THEN '订单已存在'
    WHEN (SELECT count(*) FROM temp.Table2) = 0 THEN '订单没有产品'
    WHEN (SELECT 支付方式 FROM temp.Table3 LIMIT 1) = 'cash'
        AND coalesce((SELECT 预付款余额 FROM 客户 WHERE 客户编码 = (SELECT EC0151 FROM temp.Table1 LIMIT 1)), -1) < CAST((SELECT 金额 FROM temp.Table3 LIMIT 1) AS REAL)
        THEN '客户预付款余额不足' ELSE '' END AS errmsg;
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 支付方式, 订单类型, 客户编码, 收银员, 优惠金额, 打印状态)
SELECT AC0018, coalesce(AD0527, ''), coalesce(nullif(AC0543, ''), EC0151, ''), coalesce(AC0020, ''), '', '已付款', CAST(AM0060 AS REAL),
    datetime('now', 'localtime'), (SELECT 支付方式 FROM temp.Table3 LIMIT 1), coalesce(TD0425, 'pos零售'), coalesce(EC0151, ''), TC0114, CAST(TM0034 AS REAL), '1'
FROM temp.Table1 WHERE (SELECT errmsg FROM 检查) = '' LIMIT 1;
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价)
SELECT AC0018, TC0013, CAST(EI0734 AS INTEGER), CAST(AM0024 AS REAL) FROM temp.Table2 WHERE (SELECT errmsg FROM 检查) = '';
INSERT INTO 订单支付 SELECT 订单编号, 支付方式, CAST(金额 AS REAL) FROM temp.Table3 WHERE (SELECT errmsg FROM 检查) = '';
UPDATE 客户 SET 预付款余额 = 预付款余额 - CAST((SELECT 金额 FROM temp.Table3 LIMIT 1) AS REAL)
WHERE 客户编码 = (SELECT EC0151 FROM temp.Table1 LIMIT 1) AND (SELECT 支付方式 FROM temp.Table3 LIMIT 1) = 'cash' AND (SELECT errmsg FROM 检查) = '';
UPDATE 产品 SET 库存 = 库存 - (SELECT sum(CAST(EI0734 AS INTEGER)) FROM temp.Table2 l WHERE l.TC0013 = 产品.产品编号)
WHERE 产品编号 IN (SELECT TC0013 FROM temp.Table2) AND (SELECT errmsg FROM 检查) = '';
SELECT CASE errmsg WHEN '' THEN '下单成功' ELSE errmsg END AS 提示 FROM 检查;
SELECT 订单编号, 支付方式, 金额 FROM 订单支付 WHERE 订单编号 = (SELECT AC0018 FROM temp.Table1 LIMIT 1) AND (SELECT errmsg FROM 检查) = '';
SELECT d.订单编号, coalesce(p.产品名称, d.产品编号) AS 产品名称, d.产品编号 AS 产品明细编号, d.产品编号, coalesce(p.规格, '') AS 规格,
    d.单价, d.数量, p.条码 AS 条形码, round(d.单价 * d.数量, 2) AS 小计, o.收银员 AS 操作员, o.下单时间, coalesce(k.客户名称, '') AS 客户名称,
    o.金额 AS 订单金额, o.优惠金额, o.支付方式, (SELECT sum(金额) FROM 订单支付 z WHERE z.订单编号 = o.订单编号) AS 实付金额
FROM 订单明细 d JOIN 订单 o ON o.订单编号 = d.订单编号 LEFT JOIN 产品 p ON p.产品编号 = d.产品编号 LEFT JOIN 客户 k ON k.客户编码 = o.客户编码
WHERE d.订单编号 = (SELECT AC0018 FROM temp.Table1 LIMIT 1) AND (SELECT errmsg FROM 检查) = '' ORDER BY d.rowid;
SELECT o.订单编号, o.下单时间, o.收银员 AS 操作员, coalesce(k.客户名称, '') AS 客户名称, o.金额 AS 订单金额, o.优惠金额, o.支付方式
FROM 订单 o LEFT JOIN 客户 k ON k.客户编码 = o.客户编码 WHERE o.订单编号 = (SELECT AC0018 FROM temp.Table1 LIMIT 1) AND (SELECT errmsg FROM 检查) = '';
