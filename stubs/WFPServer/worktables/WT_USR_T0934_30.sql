-- 009: the latest print log entries.
SELECT 订单编号, 快递单号, 标记类型, 操作员, IP地址, 时间 FROM 打印日志 ORDER BY rowid DESC LIMIT CAST(@条数 AS INTEGER);
