-- 007 sync: 客户等级 (WFPUSER_C0110) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_客户等级 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
