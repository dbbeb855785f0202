-- 订单商家全链路: the traces staged in staging table temptable. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 商家全链路 under the staging table's name.
SELECT '商家全链路' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '商家全链路' AND 批次号 = @temptable;
