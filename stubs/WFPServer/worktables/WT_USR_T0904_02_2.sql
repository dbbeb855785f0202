-- 007 sync: 员工分销商权限 (WFPUSER_T0114) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_员工分销商权限 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
