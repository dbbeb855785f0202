-- 007 look-ups: the distributor of the calling user (@WFPUSER) when the local database has none.
SELECT EC0139 AS 分销商编号, lower(ac0001) AS 分销商名称, EC0150 AS 分销商姓名, AD0552 AS 分销商类别, AD0501 AS 分销商级别, EC0514 AS 手机, AM0001 AS 积分
FROM POS_分销商 WHERE lower(ac0001) = lower(@WFPUSER);
