-- 008 POS: the salespeople.
SELECT objname FROM POS_营业员 ORDER BY objname;
