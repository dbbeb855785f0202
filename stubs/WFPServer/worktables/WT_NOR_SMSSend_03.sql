-- SMS window (012): send an SMS (OrderTime 1971-01-01) or schedule it, to the send list's phones.
-- It costs phones x parts x price (分); a part holds 70 characters, 67 when there are more. Kept
-- and charged only when the balance covers it, else lost. Replies OperaterId, '' when lost.
-- Parameters: dbname, userid, TempName, SmsContent, ModeName, OrderTime.
CREATE TEMP TABLE sms_new (ID INTEGER);
INSERT INTO SMS_OUTBOX (Kind, DBName, UserID, TempName, ModeName, Content, OrderTime, Recipients, Cost, CreatedAt)
  SELECT 'SMS', replace(@dbname, '.', ''), @userid, @TempName, @ModeName, @SmsContent, @OrderTime, n, n * parts * a.Price, datetime('now', 'localtime')
  FROM (SELECT COUNT(*) AS n FROM SMS_RECIPIENT WHERE TempName = @TempName AND Phone <> ''),
       (SELECT CASE WHEN length(@SmsContent) <= 70 THEN 1 ELSE (length(@SmsContent) + 66) / 67 END AS parts),
       SMS_ACCOUNT a
  WHERE a.DBName = replace(@dbname, '.', '') AND a.Balance >= n * parts * a.Price;
INSERT INTO temp.sms_new SELECT last_insert_rowid() WHERE changes() > 0;
INSERT INTO SMS_OUTBOX_TO (OutboxID, Recipient)
  SELECT n.ID, r.Phone FROM temp.sms_new n, SMS_RECIPIENT r WHERE r.TempName = @TempName AND r.Phone <> '';
UPDATE SMS_ACCOUNT SET Balance = Balance - (SELECT o.Cost FROM SMS_OUTBOX o JOIN temp.sms_new n ON n.ID = o.ID)
  WHERE DBName = replace(@dbname, '.', '') AND EXISTS (SELECT 1 FROM temp.sms_new);
SELECT IFNULL((SELECT ID FROM temp.sms_new), '') AS OperaterId;
