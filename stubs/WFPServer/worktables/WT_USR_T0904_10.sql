-- 007 sync: every row of 物流公司 (WFPCODE_TD0006).
SELECT * FROM POS_快递公司 ORDER BY rowver;
