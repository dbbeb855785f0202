-- 007 sync: 客户分类用户权限 (WFPUSER_C0102) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_客户分类权限 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
