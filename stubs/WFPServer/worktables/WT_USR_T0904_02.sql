-- 007 sync: 分销商 (WFPUSER_T0102) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_分销商 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
