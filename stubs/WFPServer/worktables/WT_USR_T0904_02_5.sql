-- 007 sync: 分销商等级 (WFPCODE_TD0501) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_分销商等级 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
