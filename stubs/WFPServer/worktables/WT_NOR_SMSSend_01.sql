-- SMS window (012): what it starts from, for the user's send list. Tables: parameters
-- (ParameterName, ValueText), balance (分) and price, templates (objid -1 is each mode's
-- variables), users, help links, shops (the signatures). Parameters: dbname, userid.
WITH s AS (SELECT * FROM SMS_SESSION WHERE DBName = replace(@dbname, '.', '') AND UserID = @userid),
     r AS (SELECT * FROM SMS_RECIPIENT WHERE TempName IN (SELECT TempName FROM s))
SELECT 'TempTableName' AS ParameterName, TempName AS ValueText FROM s
UNION ALL SELECT 'ModeName', ModeName FROM s
UNION ALL SELECT 'CustomerTotal', (SELECT COUNT(*) FROM r) FROM s
UNION ALL SELECT 'PhoneTotal', (SELECT COUNT(*) FROM r WHERE Phone <> '') FROM s
UNION ALL SELECT 'EmailTotal', (SELECT COUNT(*) FROM r WHERE Email <> '') FROM s;
SELECT Balance, Price FROM SMS_ACCOUNT WHERE DBName = replace(@dbname, '.', '');
SELECT t.objid, t.DBName, t.ModeName, t.TemplateName, t.TemplateText, t.DefaultFlag, t.Memo, m.ModeContent
  FROM SMS_TEMPLATE t JOIN SMS_MODE m ON m.ModeName = t.ModeName WHERE t.DBName = replace(@dbname, '.', '')
UNION ALL SELECT -1, '', ModeName, '模版变量', ModeContent, 0, '', ModeContent FROM SMS_MODE;
SELECT UserName AS Objname, DisplayName AS Objjc, Email, SmsFlag FROM SYS_USER WHERE Account = replace(@dbname, '.', '');
SELECT OrderID, HelpTitle, HelpUrl FROM SMS_HELP ORDER BY OrderID;
SELECT 店铺名称 AS shopName FROM 店铺 WHERE 主帐号 = replace(@dbname, '.', '');
