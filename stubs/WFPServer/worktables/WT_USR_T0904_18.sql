-- 007 sync: 促销产品 (WFPUSER_T0702) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_促销产品 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
