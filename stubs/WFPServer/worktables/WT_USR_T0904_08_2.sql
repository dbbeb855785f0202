-- 007 sync: 客户类别 (WFPUSER_C0101) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_客户类别 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
