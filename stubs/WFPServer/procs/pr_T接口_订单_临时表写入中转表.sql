-- 同步订单: the orders staged in staging table table1 (lines in @table2). Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 订单 under the staging table's name.
SELECT '订单' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '订单' AND 批次号 = @table1;
