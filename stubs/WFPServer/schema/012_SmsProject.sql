-- SMS, e-mail and MMS (012): the buyers' e-mail (their phone is the orders' 联系电话), the
-- account's balance and price, the send lists, templates and help links, and what is sent (the
-- stand-in sends nothing: it keeps each send in SMS_OUTBOX with its recipients, and e-mail and
-- MMS zips in files/).
ALTER TABLE 订单 ADD COLUMN 买家邮箱 TEXT;
UPDATE 订单 SET 联系电话 = '13800000011', 买家邮箱 = 'buyer_a@example.com' WHERE 订单编号 = 'T20261201001';
UPDATE 订单 SET 联系电话 = '13800000012' WHERE 订单编号 = 'T20261201002';

-- Users allowed to send SMS (any non-blank SmsFlag).
ALTER TABLE SYS_USER ADD COLUMN SmsFlag TEXT;
UPDATE SYS_USER SET SmsFlag = '1' WHERE UserName = 'admin';

-- Balance in 分 (300 元: under the 500 元 warning line), price of one SMS in 分.
CREATE TABLE SMS_ACCOUNT (DBName TEXT PRIMARY KEY, Balance INT, Price REAL);
INSERT INTO SMS_ACCOUNT VALUES ('demo', 30000, 6);

-- One send list a user and opening of the window (the host's work table fills it).
CREATE TABLE SMS_SESSION (TempName TEXT PRIMARY KEY, DBName TEXT, UserID TEXT, ModeName TEXT, CreatedAt TEXT);
CREATE TABLE SMS_RECIPIENT (TempName TEXT, Name TEXT, Phone TEXT, Email TEXT);

-- Modes (the host's business screens) with their template variables, and the account's templates.
CREATE TABLE SMS_MODE (ModeName TEXT PRIMARY KEY, ModeContent TEXT);
INSERT INTO SMS_MODE VALUES ('订单客户', '亲爱的[收货人]，您的订单[订单编号]');
CREATE TABLE SMS_TEMPLATE (objid INT PRIMARY KEY, DBName TEXT, ModeName TEXT, TemplateName TEXT, TemplateText TEXT, DefaultFlag INT, Memo TEXT);
INSERT INTO SMS_TEMPLATE VALUES (1, 'demo', '订单客户', '发货通知', '亲，您的订单已发货，请注意查收。', 1, '');
INSERT INTO SMS_TEMPLATE VALUES (2, 'demo', '订单客户', '节日问候', '祝您节日快乐！', 0, '');

CREATE TABLE SMS_HELP (OrderID INT PRIMARY KEY, HelpTitle TEXT, HelpUrl TEXT);
INSERT INTO SMS_HELP VALUES (1, '短信发送说明', 'http://portal.example/help/sms.aspx');
INSERT INTO SMS_HELP VALUES (2, '邮件发送说明', 'http://portal.example/help/email.aspx');
INSERT INTO SMS_HELP VALUES (3, '彩信发送说明', 'http://portal.example/help/mms.aspx');

-- Sends: Kind SMS, EMAIL or MMS; OrderTime 1971-01-01 for at once; FileName the uploaded zip.
CREATE TABLE SMS_OUTBOX (ID INTEGER PRIMARY KEY, Kind TEXT, DBName TEXT, UserID TEXT, TempName TEXT, ModeName TEXT,
  Title TEXT, Content TEXT, SendName TEXT, FromAddress TEXT, FileName TEXT, OrderTime TEXT, Recipients INT, Cost REAL, CreatedAt TEXT);
CREATE TABLE SMS_OUTBOX_TO (OutboxID INTEGER, Recipient TEXT);
