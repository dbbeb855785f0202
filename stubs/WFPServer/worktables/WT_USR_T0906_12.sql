-- 008 POS: the till's shortcut keys (键值 is the key's value).
SELECT 热键, 键值, 功能说明 FROM POS_快捷键 ORDER BY 键值;
