-- 同步销售数据: the platform's answer for one item (imei).
INSERT INTO 接口_下载记录 (主帐号, 类型, 单号, 内容) VALUES (@dbname, '销售数据同步', @imei, @retcode || ' ' || @memo);
SELECT '添加成功' AS 提示;
