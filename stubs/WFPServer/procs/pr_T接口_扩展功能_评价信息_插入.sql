-- 同步评价: the rates staged in staging table temptable. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 评价 under the staging table's name.
SELECT '评价' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '评价' AND 批次号 = @temptable;
