-- 007 server order calls: an order entered (006) and sent along, its header WFPUSER_T0404 and lines
-- WFPUSER_T0408 as the local database keeps them, is added to 订单/订单明细 once, unpaid unless it
-- says otherwise; the reply tells 下单成功 or 订单已存在.
SELECT h.AC0018 AS 订单编号, CASE WHEN EXISTS (SELECT 1 FROM 订单 o WHERE o.订单编号 = h.AC0018) THEN '订单已存在' ELSE '下单成功' END AS 提示
FROM temp.WFPUSER_T0404 h;
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价)
SELECT l.AC0018, l.TC0013, CAST(l.EI0734 AS INTEGER), round(CAST(l.TM0030 AS REAL) - CAST(l.AM0100 AS REAL) - CAST(l.TM0037 AS REAL), 2)
FROM temp.WFPUSER_T0408 l WHERE NOT EXISTS (SELECT 1 FROM 订单 o WHERE o.订单编号 = l.AC0018);
INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间, 收银员, 客户编码, 优惠金额, 运费, 快递公司编号, 仓库,
    收货地址, 联系电话, 客服备注, 内部便签, 发票抬头, 发票类型)
SELECT h.AC0018, h.ad0527, coalesce(nullif(h.AC0543, ''), nullif(h.EC0139, ''), @WFPUSER), h.AC0020, '', coalesce(nullif(h.TD0423, ''), '未付款'),
    CAST(h.AM0060 AS REAL), datetime('now', 'localtime'), coalesce(nullif(h.TC0114, ''), @WFPUSER), h.EC0151, CAST(h.TM0034 AS REAL), CAST(h.TM0021 AS REAL),
    h.AD0006, h.AC0016, h.EC0142, coalesce(nullif(h.EC0514, ''), h.EC0141), h.AC0551, h.AC0580,
    CASE WHEN h.AB0003 IN (1, '1', 'True', 'true') THEN h.TC0262 ELSE '' END, CASE WHEN h.AB0003 IN (1, '1', 'True', 'true') THEN h.ED1011 ELSE '' END
FROM temp.WFPUSER_T0404 h WHERE NOT EXISTS (SELECT 1 FROM 订单 o WHERE o.订单编号 = h.AC0018);
