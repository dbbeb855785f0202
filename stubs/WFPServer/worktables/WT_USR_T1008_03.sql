-- 011 packing: the packers of the account.
SELECT UserName AS 包装员 FROM 包装员 ORDER BY UserName;
