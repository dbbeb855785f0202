-- 007 sync: 店铺用户权限 (WFPUSER_T1109), every user of the account on every shop.
SELECT (SELECT count(*) FROM 店铺 s2 WHERE s2.rowid <= s.rowid) * 1000 + u.rowid AS objid, s.rowid * 1000 + u.rowid AS rowver,
    s.店铺编号 AS tc0027, u.UserName AS TC0011
FROM 店铺 s, SYS_USER u ORDER BY rowver;
