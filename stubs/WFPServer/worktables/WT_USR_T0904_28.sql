-- 007 sync: 产品分类 (WFPUSER_T1301) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_产品分类 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
