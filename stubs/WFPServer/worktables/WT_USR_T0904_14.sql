-- 007 sync: 发票类型 (WFPCODE_TD0601) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_发票类型 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
