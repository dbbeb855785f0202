-- The main program's work table for the SMS window (012), run by its Initialize: a new send list
-- for this user (the user's older one goes), holding the account's buyers, by name, with their
-- phone (联系电话) and e-mail. Parameters: dbname (the account, with a trailing dot), userid
-- (lower case), ModeName.
DELETE FROM SMS_RECIPIENT WHERE TempName IN (SELECT TempName FROM SMS_SESSION WHERE DBName = replace(@dbname, '.', '') AND UserID = @userid);
DELETE FROM SMS_SESSION WHERE DBName = replace(@dbname, '.', '') AND UserID = @userid;
INSERT INTO SMS_SESSION (TempName, DBName, UserID, ModeName, CreatedAt)
  VALUES ('SMS_' || @userid || '_' || strftime('%Y%m%d%H%M%f', 'now'), replace(@dbname, '.', ''), @userid, @ModeName, datetime('now', 'localtime'));
INSERT INTO SMS_RECIPIENT (TempName, Name, Phone, Email)
  SELECT s.TempName, o.买家, MAX(IFNULL(o.联系电话, '')), MAX(IFNULL(o.买家邮箱, ''))
  FROM 订单 o JOIN 店铺 d ON d.店铺编号 = o.店铺编号, SMS_SESSION s
  WHERE d.主帐号 = replace(@dbname, '.', '') AND s.DBName = replace(@dbname, '.', '') AND s.UserID = @userid
  GROUP BY s.TempName, o.买家;
