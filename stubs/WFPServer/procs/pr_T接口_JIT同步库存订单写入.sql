-- 同步jit库存订单: the orders staged in staging table temptable1. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind JIT订单 under the staging table's name.
SELECT 'JIT订单' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = 'JIT订单' AND 批次号 = @temptable1;
