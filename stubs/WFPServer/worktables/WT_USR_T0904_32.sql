-- 007 sync: 产品明细 (WFPUSER_T0304) from the products: code, spec, barcode, state, grade price, weight, brand.
SELECT rowid AS objid, rowver, 产品编号 AS TC0013, 产品编号 AS TI0106, 规格 AS EC0123, 条码 AS AC2037, '正常' AS TD0522,
    单价 AS AM0010, 'False' AS tb0042, 重量 AS AD0001, '' AS AC0534, 品牌 AS TD0502
FROM 产品 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
