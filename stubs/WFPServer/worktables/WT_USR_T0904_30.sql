-- 007 sync: 产品 (WFPUSER_T0301) from the products.
SELECT rowid AS objid, rowver, 产品编号 AS TI0106, 产品名称 AS EC0104, 产品编号 AS AC0012, 单价 AS AM0006, 单价 AS AM0007,
    'False' AS AB0002, 0 AS AM0008, 0 AS AM0009, 分类 AS ad0521, '0' AS AD0520, 品牌 AS TD0502, 拼音码 AS Objpy, '成品' AS TD0521
FROM 产品 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
