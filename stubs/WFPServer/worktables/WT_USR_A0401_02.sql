-- 007 server order calls: the company (公司信息).
SELECT objname AS 公司名称, AM0043 AS 短信单价 FROM POS_公司信息;
