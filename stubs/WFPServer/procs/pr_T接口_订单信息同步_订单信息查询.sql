-- 同步订单信息: a kept order record by its send code.
SELECT 单号 AS sendcode, 内容 FROM 接口_下载记录 WHERE 类型 = '订单信息' AND 单号 = @sendcode;
