-- 007 sync: 区域划分 (WFPUSER_T0424) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_区域划分 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
