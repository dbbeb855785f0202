-- 009 internal memo: appended to the old memo or replacing it, as parameter 110501021 says.
UPDATE 订单 SET 内部便签 = CASE (SELECT Objjc FROM 系统参数 WHERE Objname = '110501021') WHEN '1' THEN trim(@旧便签内容) || trim(@新内部便签) ELSE trim(@新内部便签) END
WHERE 订单编号 = @订单编号;
