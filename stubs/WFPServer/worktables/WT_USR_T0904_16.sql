-- 007 sync: 促销活动 (WFPUSER_T0701) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_促销活动 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
