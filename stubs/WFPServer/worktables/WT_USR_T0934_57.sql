-- 009 query scheme conditions: the T-SQL that PrintQueryServerBLL.CreateQueryValue sends (@sql),
-- one "exec edberp..sp_T订单_通用查询 '条件','谓词','订单处理','关键字', …" line a
-- condition, each followed by the select of its answer and " select '<and|or>'". The stand-in reads
-- those lines and answers as the procedure does: the conditions on the order list (o.订单编号,
-- o.快递单号, o.收货人, o.买家), joined by their and/or, as one table; then the last join (which the
-- client leaves off). WT_USR_T0934_04 applies the saved text to the seeded orders.
DROP TABLE IF EXISTS temp.查询条件;
CREATE TEMP TABLE 查询条件 AS
WITH RECURSIVE lines(n, line, rest) AS (
    SELECT 0, '', replace(@sql, char(13), '') || char(10)
    UNION ALL
    SELECT n + 1, trim(substr(rest, 1, instr(rest, char(10)) - 1)), substr(rest, instr(rest, char(10)) + 1) FROM lines WHERE rest <> ''
),
calls AS (
    -- a = the arguments with doubled quotes kept aside as char(1): 条件','谓词','订单处理','关键字',…
    SELECT n, replace(substr(line, instr(line, '''') + 1), '''''', char(1)) AS a FROM lines WHERE line LIKE 'exec %'
),
args AS (
    SELECT n, substr(a, 1, instr(a, ''',''') - 1) AS 条件, substr(a, instr(a, ''',''') + 3) AS r FROM calls
),
args2 AS (
    SELECT n, 条件, substr(r, 1, instr(r, ''',''') - 1) AS 谓词,
        substr(substr(r, instr(r, ''',''') + 3), instr(substr(r, instr(r, ''',''') + 3), ''',''') + 3) AS r FROM args
),
terms AS (
    SELECT a.n, CASE a.条件 WHEN '订单编号' THEN 'o.订单编号' WHEN '快递单号' THEN 'o.快递单号' WHEN '收货人' THEN 'o.收货人' WHEN '买家ID' THEN 'o.买家' ELSE '' END
        || CASE a.谓词 WHEN '等于' THEN ' = ''' ELSE ' LIKE ''%' END
        || replace(substr(a.r, 1, instr(a.r, ''',') - 1), char(1), '''''')
        || CASE a.谓词 WHEN '等于' THEN '''' ELSE '%''' END AS 条件,
        coalesce((SELECT trim(substr(l.line, 8), '''') FROM lines l WHERE l.n = a.n + 2 AND l.line LIKE 'select ''%'), '') AS 连接
    FROM args2 a
)
SELECT n, 条件, 连接 FROM terms;
SELECT group_concat(条件 || CASE WHEN n = (SELECT max(n) FROM temp.查询条件) THEN '' ELSE ' ' || 连接 END, ' ') AS returnValue
FROM (SELECT * FROM temp.查询条件 ORDER BY n);
SELECT 连接 FROM temp.查询条件 WHERE n = (SELECT max(n) FROM temp.查询条件);
