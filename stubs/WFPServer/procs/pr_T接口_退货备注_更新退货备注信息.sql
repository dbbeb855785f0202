-- 退货备注: the results staged in staging table temptable. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 退货备注 under the staging table's name.
SELECT '退货备注' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '退货备注' AND 批次号 = @temptable;
