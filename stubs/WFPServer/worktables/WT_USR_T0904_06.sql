-- 007 sync: 仓库 (WFPUSER_T0401) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_仓库 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
