-- SMS window (012): save a template of the mode. objid -2 adds one, DefaultFlag -3 deletes
-- template objid, else template objid is changed; a new default clears the mode's other default.
-- Replies the templates as WT_NOR_SMSSend_01 does. Parameters: objid, dbname, userid, modename,
-- TemplateName, TemplateText, DefaultFlag, Memo.
DELETE FROM SMS_TEMPLATE WHERE @DefaultFlag = '-3' AND objid = @objid AND DBName = replace(@dbname, '.', '');
UPDATE SMS_TEMPLATE SET DefaultFlag = 0
  WHERE @DefaultFlag = '1' AND DBName = replace(@dbname, '.', '') AND ModeName = @modename AND objid <> @objid;
INSERT INTO SMS_TEMPLATE (objid, DBName, ModeName, TemplateName, TemplateText, DefaultFlag, Memo)
  SELECT (SELECT IFNULL(MAX(objid), 0) + 1 FROM SMS_TEMPLATE), replace(@dbname, '.', ''), @modename, @TemplateName, @TemplateText, @DefaultFlag, @Memo
  WHERE @objid = '-2' AND @DefaultFlag <> '-3';
UPDATE SMS_TEMPLATE SET TemplateName = @TemplateName, TemplateText = @TemplateText, DefaultFlag = @DefaultFlag, Memo = @Memo
  WHERE @DefaultFlag <> '-3' AND objid = @objid AND DBName = replace(@dbname, '.', '');
SELECT t.objid, t.DBName, t.ModeName, t.TemplateName, t.TemplateText, t.DefaultFlag, t.Memo, m.ModeContent
  FROM SMS_TEMPLATE t JOIN SMS_MODE m ON m.ModeName = t.ModeName WHERE t.DBName = replace(@dbname, '.', '')
UNION ALL SELECT -1, '', ModeName, '模版变量', ModeContent, 0, '', ModeContent FROM SMS_MODE;
