-- SMS window (012): send an e-mail (OrderTime 1971-01-01) or schedule it, to the send list's
-- addresses. FileName is the zip (html and images) uploaded by MIDETOR_SYS_Upload, kept in files/.
-- It costs addresses x price / 3 (分), kept and charged only when the balance covers it.
-- Replies OperaterId, '' when lost. Parameters: dbname, userid, TempName, Title, SendName,
-- FileName, ModuleName, OrderTime, fromAddress.
CREATE TEMP TABLE sms_new (ID INTEGER);
INSERT INTO SMS_OUTBOX (Kind, DBName, UserID, TempName, ModeName, Title, SendName, FromAddress, FileName, OrderTime, Recipients, Cost, CreatedAt)
  SELECT 'EMAIL', replace(@dbname, '.', ''), @userid, @TempName, @ModuleName, @Title, @SendName, @fromAddress, @FileName, @OrderTime, n, n * a.Price / 3, datetime('now', 'localtime')
  FROM (SELECT COUNT(*) AS n FROM SMS_RECIPIENT WHERE TempName = @TempName AND Email <> ''), SMS_ACCOUNT a
  WHERE a.DBName = replace(@dbname, '.', '') AND a.Balance >= n * a.Price / 3;
INSERT INTO temp.sms_new SELECT last_insert_rowid() WHERE changes() > 0;
INSERT INTO SMS_OUTBOX_TO (OutboxID, Recipient)
  SELECT n.ID, r.Email FROM temp.sms_new n, SMS_RECIPIENT r WHERE r.TempName = @TempName AND r.Email <> '';
UPDATE SMS_ACCOUNT SET Balance = Balance - (SELECT o.Cost FROM SMS_OUTBOX o JOIN temp.sms_new n ON n.ID = o.ID)
  WHERE DBName = replace(@dbname, '.', '') AND EXISTS (SELECT 1 FROM temp.sms_new);
SELECT IFNULL((SELECT ID FROM temp.sms_new), '') AS OperaterId;
