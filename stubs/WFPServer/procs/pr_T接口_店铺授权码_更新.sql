-- 获取授权码: the shop's new token staged in staging table temptable. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 授权码 under the staging table's name.
SELECT '授权码' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '授权码' AND 批次号 = @temptable;
