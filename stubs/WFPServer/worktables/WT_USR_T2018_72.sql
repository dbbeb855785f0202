-- A mail to send (VM): kept for the mail sender.
INSERT INTO 接口_平台请求 (类型, 订单编号, 内容) VALUES ('邮件', @MailTo, @Title || ': ' || @MessageMail);
SELECT '写入成功' AS 提示;
