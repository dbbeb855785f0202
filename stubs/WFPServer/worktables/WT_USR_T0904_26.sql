-- 007 sync: 省市 (WFPUSER_T1121) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_省市 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
