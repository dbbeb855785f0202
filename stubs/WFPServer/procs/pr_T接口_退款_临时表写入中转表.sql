-- 同步退款单: the refunds staged in staging table table1. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 退款单 under the staging table's name.
SELECT '退款单' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '退款单' AND 批次号 = @table1;
