-- 008 POS: the pay ways.
SELECT objname AS Objname, objjc AS Objjc FROM POS_支付方式 ORDER BY objid;
