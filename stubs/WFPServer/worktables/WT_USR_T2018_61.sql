-- Makes a staging table from its T-SQL definition (@temTable): here the staging rows go into
-- the tables WT_USR_T2018_62 writes, so there is nothing to make.
SELECT '创建成功' AS msg;
