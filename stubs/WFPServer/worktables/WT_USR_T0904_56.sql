-- 007 sync: every row of 快递用户权限 (wfpuser_t1113).
SELECT * FROM POS_快递权限 ORDER BY rowver;
