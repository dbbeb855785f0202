-- 007 sync: 分销商无权品牌 (WFPUSER_T0107) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_无权品牌 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
