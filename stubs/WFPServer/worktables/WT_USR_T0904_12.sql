-- 007 sync: 店铺设置 (WFPUSER_T0527) from the shops.
SELECT rowid AS objid, rowver, 店铺编号, 店铺名称, 'True' AS 是否启用 FROM 店铺
WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
