-- 007 sync: 品牌 (WFPCODE_TD0502), one row per brand of the products.
SELECT min(rowid) AS objid, max(rowver) AS rowver, 品牌 AS Objname, 品牌 AS Objjc FROM 产品 GROUP BY 品牌
HAVING max(rowver) > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY 1;
