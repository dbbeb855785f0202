-- 上下架: the listing results staging table temptable. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 上下架 under the staging table's name.
SELECT '上下架' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '上下架' AND 批次号 = @temptable;
