-- 寻仓单确认仓库: the results staged in staging table table1. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 寻仓确认 under the staging table's name.
SELECT '寻仓确认' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '寻仓确认' AND 批次号 = @table1;
