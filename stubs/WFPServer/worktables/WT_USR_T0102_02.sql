-- 008 POS: a distributor's prepaid balance (AM0002), only with the right password.
SELECT AM0002 FROM POS_分销商 WHERE (lower(ac0001) = lower(@EC0139) OR EC0139 = @EC0139) AND 密码 = @Pwd;
