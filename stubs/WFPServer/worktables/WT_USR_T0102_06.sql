-- 008 POS: the distributor the log-in name stands for.
SELECT EC0139, EC0150 FROM POS_分销商 WHERE lower(ac0001) = lower(@EC0139) OR EC0139 = @EC0139;
