-- 007 sync: 区运费 (WFPUSER_T0422) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_区运费 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
