-- 同步待发货单: the results staged in staging table temptable. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 待发货单 under the staging table's name.
SELECT '待发货单' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '待发货单' AND 批次号 = @temptable;
