-- JD token renewal (010 JDOauth): the shop's new access token (key3) and its grant time (key6),
-- for the calling user's account (system version 2; WT_USR_A0225_06 otherwise).
UPDATE 店铺 SET key3 = @授权码, key6 = @授权有效期
WHERE 店铺名称 = @店铺名称 AND 主帐号 IN (SELECT Account FROM SYS_USER WHERE UserName = @WFPUSER);
