-- 007 server order calls: the freight of an order sent along (Table1: AD0006 carrier, AD0001 weight),
-- the carrier's first-weight fee plus each further kilogram.
SELECT coalesce((SELECT r.AM0026 + max(0, CAST(t.AD0001 AS REAL) - r.AI0016) / max(r.AI0017, 1) * r.AM0027
    FROM POS_区运费 r WHERE r.AD0006 = t.AD0006 LIMIT 1), 0) AS 运费
FROM temp.Table1 t;
