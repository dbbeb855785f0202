-- 007 sync: 分销商品牌等级对照 (WFPUSER_T0106) rows changed since the local watermark (temp.Table1.rowver).
SELECT * FROM POS_品牌等级对照 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver;
