-- 007 live refresh: products (WFPUSER_T0301), their details (T0304) and stock (T0310), all rows.
SELECT rowid AS objid, rowver, 产品编号 AS TI0106, 产品名称 AS EC0104, 产品编号 AS AC0012, 单价 AS AM0006, 单价 AS AM0007,
    'False' AS AB0002, 0 AS AM0008, 0 AS AM0009, 分类 AS ad0521, '0' AS AD0520, 品牌 AS TD0502, 拼音码 AS Objpy, '成品' AS TD0521 FROM 产品;
SELECT rowid AS objid, rowver, 产品编号 AS TC0013, 产品编号 AS TI0106, 规格 AS EC0123, 条码 AS AC2037, '正常' AS TD0522,
    单价 AS AM0010, 'False' AS tb0042, 重量 AS AD0001, '' AS AC0534, 品牌 AS TD0502 FROM 产品;
SELECT p.rowid AS objid, p.rowver, p.产品编号 AS TC0013, w.AC0016, p.库存 AS TN0010, p.库存 AS TN0014, p.库存 AS TN0016,
    0 AS TD0031, p.库存 AS 实物库存 FROM 产品 p, POS_仓库 w WHERE w.objid = 1;
