-- 007 sync: 公司信息 (WFPUSER_T0101) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_公司信息 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
