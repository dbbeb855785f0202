-- 007 sync: every row of 操作员仓库对照 (WFPUSER_T1104).
SELECT * FROM POS_仓库操作员 ORDER BY rowver;
