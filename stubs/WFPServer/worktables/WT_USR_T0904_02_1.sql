-- 007 sync: 分销商分类 (WFPCODE_TD0552) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_分销商分类 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
