-- 同步订单: the orders' service providers staged in staging table temptable. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 订单服务商 under the staging table's name.
SELECT '订单服务商' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '订单服务商' AND 批次号 = @temptable;
