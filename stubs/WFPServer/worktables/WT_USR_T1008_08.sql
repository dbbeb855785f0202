-- 011 packing: logs a packer's error.
INSERT INTO 包装错误 VALUES (@UserName, @ErrStr, @OrderNum, datetime('now', 'localtime'));
SELECT '记录成功' AS Msg;
