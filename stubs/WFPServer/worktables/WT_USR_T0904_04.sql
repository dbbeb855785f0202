-- 007 sync: 分销商仓库对照 (WFPUSER_T0110) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_分销商仓库 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
