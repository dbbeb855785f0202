-- 开具阿里电子发票: the results staged in staging table table1. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 发票 under the staging table's name.
SELECT '发票' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '发票' AND 批次号 = @table1;
