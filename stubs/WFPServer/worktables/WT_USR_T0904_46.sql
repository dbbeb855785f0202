-- 007 sync: 运费分段 (WFPUSER_T0423) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_运费分段 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
