-- 同步寻仓单: the delivery-request orders staged in staging table table1. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 寻仓单 under the staging table's name.
SELECT '寻仓单' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '寻仓单' AND 批次号 = @table1;
