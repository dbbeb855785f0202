-- 同步订单: the discounts staged in staging table preferentetable. Its rows are filed by WT_USR_T2018_62 as
-- downloaded records of kind 订单优惠 under the staging table's name.
SELECT '订单优惠' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '订单优惠' AND 批次号 = @preferentetable;
