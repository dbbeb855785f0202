-- 007 sync: 系统参数 (WFPCODE_TD0504) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_系统参数 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
