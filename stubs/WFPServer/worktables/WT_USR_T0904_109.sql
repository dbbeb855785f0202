-- 007 sync: the account's settings 客商享外卡 (keyword display) and 客户权限 (IsKhqx), objjc 1 or 0.
SELECT objjc FROM POS_系统参数 WHERE objname = '110509001';
SELECT objjc FROM POS_系统参数 WHERE objname = '110509002';
