-- 同步评价: the rates WT_USR_T2018_62 staged under staging table @temptable (店铺编号 '') are
-- filed under the shop they came from (@shopid); a rate the shop already has is not added again.
SELECT '评价' || COUNT(*) || '条' AS 提示 FROM 接口_下载记录 WHERE 类型 = '评价' AND 批次号 = @temptable AND 店铺编号 = '';
DELETE FROM 接口_下载记录 WHERE 类型 = '评价' AND 批次号 = @temptable AND 店铺编号 = '' AND EXISTS (SELECT 1 FROM 接口_下载记录 r
  WHERE r.类型 = '评价' AND r.主帐号 = 接口_下载记录.主帐号 AND r.店铺编号 = @shopid AND r.单号 = 接口_下载记录.单号 AND r.内容 = 接口_下载记录.内容);
UPDATE 接口_下载记录 SET 店铺编号 = @shopid WHERE 类型 = '评价' AND 批次号 = @temptable AND 店铺编号 = '';
