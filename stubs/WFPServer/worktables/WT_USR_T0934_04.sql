-- 009 order search: the orders matching the query bar, the ticked ones (temp.Table1) kept ticked.
-- A chosen query scheme (查询方案) adds its saved conditions (语句, as WT_USR_T0934_57 answered:
-- "and (o.字段 LIKE ☆…☆ and|or o.字段 = ☆…☆ …)"): split at ☆ into joins, fields, operators and
-- values; "and" binds before "or".
DROP TABLE IF EXISTS temp.方案条件;
CREATE TEMP TABLE 方案条件 AS
WITH RECURSIVE p(i, piece, rest) AS (
    SELECT -1, '', coalesce((SELECT 语句 FROM 查询方案 WHERE 编号 = CAST(@查询方案 AS INTEGER) AND @查询方案 <> ''), '') || '☆'
    UNION ALL
    SELECT i + 1, substr(rest, 1, instr(rest, '☆') - 1), substr(rest, instr(rest, '☆') + 1) FROM p WHERE rest <> '☆' AND rest <> ''
),
f AS (
    SELECT i, CASE WHEN i = 0 THEN 'and ' || trim(substr(trim(piece), 6)) ELSE trim(piece) END AS s FROM p WHERE i >= 0 AND i % 2 = 0
),
g AS (
    SELECT i, substr(s, 1, instr(s, ' ') - 1) AS 连接, substr(s, instr(s, ' ') + 1) AS s FROM f
)
SELECT g.i, g.连接, substr(g.s, 1, instr(g.s, ' ') - 1) AS 字段, trim(substr(g.s, instr(g.s, ' '))) AS 运算, v.piece AS 值,
    (SELECT count(*) FROM g g2 WHERE g2.i <= g.i AND g2.连接 = 'or') AS 组
FROM g JOIN p v ON v.i = g.i + 1;
DROP TABLE IF EXISTS temp.打印订单列表;
CREATE TEMP TABLE 打印订单列表 (选择 BOOLEAN, objid INTEGER, 订单编号 TEXT, 店铺名称 TEXT, 买家ID TEXT, 收货人 TEXT,
    联系电话 TEXT, 收货地址 TEXT, 快递公司名称 TEXT, 快递单号 TEXT, 处理状态 TEXT, 付款状态 TEXT, 发货状态 TEXT,
    已打印 BOOLEAN, 是否挂起 BOOLEAN, 是否货到付款 BOOLEAN, 买家留言 TEXT, 客服备注 TEXT, 内部便签 TEXT, 下单时间 TEXT,
    金额 REAL, 仓库 TEXT, 快递公司编号 TEXT);
INSERT INTO temp.打印订单列表
SELECT o.订单编号 IN (SELECT 订单编号 FROM temp.Table1), o.rowid, o.订单编号, coalesce(s.店铺名称, ''), o.买家, o.收货人,
    o.联系电话, o.收货地址, coalesce(k.快递公司名称, ''), coalesce(o.快递单号, ''), o.处理状态, o.订单状态, o.发货状态,
    o.打印状态 = '1', o.是否挂起 = '1', lower(o.是否货到付款) IN ('1', 'true'), o.买家留言, o.客服备注, o.内部便签, o.下单时间,
    o.金额, o.仓库, o.快递公司编号
FROM 订单 o LEFT JOIN 店铺 s ON s.店铺编号 = o.店铺编号 LEFT JOIN 快递公司 k ON k.快递公司编号 = o.快递公司编号
WHERE o.下单时间 >= datetime(@开始日期, '+' || @开始时 || ' hours', '+' || @开始分 || ' minutes', '+' || @开始秒 || ' seconds')
  AND o.下单时间 <= datetime(@结束日期, '+' || @结束时 || ' hours', '+' || @结束分 || ' minutes', '+' || @结束秒 || ' seconds')
  AND (@仓库 = '' OR o.仓库 = @仓库)
  AND (@处理状态 = '' OR o.处理状态 = @处理状态)
  AND (@已打印 = '全部' OR (o.打印状态 = '1') = (@已打印 = '是'))
  AND (@付款状态 = '' OR o.订单状态 = @付款状态)
  AND (@发货状态 = '' OR o.发货状态 = @发货状态)
  AND (@订单类型 = '' OR o.订单类型 = @订单类型)
  AND (@店铺名称 = '' OR s.店铺名称 = @店铺名称)
  AND (@订单渠道 = '' OR s.平台 = @订单渠道)
  AND (@快递 = '' OR k.快递公司名称 = @快递)
  AND (@是否货到付款 = '全部' OR (lower(o.是否货到付款) IN ('1', 'true')) = (@是否货到付款 = '是'))
  AND (@是否挂起 = '全部' OR (o.是否挂起 = '1') = (@是否挂起 = '是'))
  AND CASE WHEN @异或状态 = '或者' AND @关键字2 <> '' THEN
        (CASE @条件1 WHEN '订单编号' THEN o.订单编号 WHEN '快递单号' THEN o.快递单号 WHEN '收货人' THEN o.收货人 WHEN '买家ID' THEN o.买家 END
            LIKE CASE @谓词1 WHEN '等于' THEN @关键字1 ELSE '%' || @关键字1 || '%' END)
        OR (CASE @条件2 WHEN '订单编号' THEN o.订单编号 WHEN '快递单号' THEN o.快递单号 WHEN '收货人' THEN o.收货人 WHEN '买家ID' THEN o.买家 END
            LIKE CASE @谓词2 WHEN '等于' THEN @关键字2 ELSE '%' || @关键字2 || '%' END)
      ELSE
        (@关键字1 = '' OR @条件1 = '' OR CASE @条件1 WHEN '订单编号' THEN o.订单编号 WHEN '快递单号' THEN o.快递单号 WHEN '收货人' THEN o.收货人 WHEN '买家ID' THEN o.买家 END
            LIKE CASE @谓词1 WHEN '等于' THEN @关键字1 ELSE '%' || @关键字1 || '%' END)
        AND (@关键字2 = '' OR @条件2 = '' OR CASE @条件2 WHEN '订单编号' THEN o.订单编号 WHEN '快递单号' THEN o.快递单号 WHEN '收货人' THEN o.收货人 WHEN '买家ID' THEN o.买家 END
            LIKE CASE @谓词2 WHEN '等于' THEN @关键字2 ELSE '%' || @关键字2 || '%' END)
      END
  AND (NOT EXISTS (SELECT 1 FROM temp.方案条件) OR EXISTS (SELECT 1 FROM temp.方案条件 a WHERE NOT EXISTS (SELECT 1 FROM temp.方案条件 c
        WHERE c.组 = a.组 AND NOT coalesce(CASE c.运算
            WHEN '=' THEN CASE c.字段 WHEN 'o.订单编号' THEN o.订单编号 WHEN 'o.快递单号' THEN o.快递单号 WHEN 'o.收货人' THEN o.收货人 WHEN 'o.买家' THEN o.买家 END = c.值
            ELSE CASE c.字段 WHEN 'o.订单编号' THEN o.订单编号 WHEN 'o.快递单号' THEN o.快递单号 WHEN 'o.收货人' THEN o.收货人 WHEN 'o.买家' THEN o.买家 END LIKE c.值 END, 0))))
ORDER BY o.下单时间, o.订单编号
LIMIT CAST(@显示条数 AS INTEGER);
SELECT * FROM temp.打印订单列表;
