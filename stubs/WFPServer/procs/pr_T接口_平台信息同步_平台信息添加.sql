-- 同步平台信息: a platform brought in.
INSERT INTO 接口_下载记录 (主帐号, 类型, 单号, 内容) VALUES (@dbname, '平台信息', @platid, @platname);
SELECT '添加成功' AS 提示;
