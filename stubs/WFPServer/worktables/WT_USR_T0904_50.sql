-- 007 sync: 支付方式 (WFPCODE_TD0510) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_支付方式 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
