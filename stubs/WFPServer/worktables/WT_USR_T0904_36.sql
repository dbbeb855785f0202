-- 007 sync: 产品库存 (WFPUSER_T0310): each product's stock in each warehouse (all of it in the first).
SELECT p.rowid AS objid, p.rowver, p.产品编号 AS TC0013, w.AC0016, p.库存 AS TN0010, p.库存 AS TN0014, p.库存 AS TN0016,
    0 AS TD0031, p.库存 AS 实物库存
FROM 产品 p, POS_仓库 w WHERE w.objid = 1 ORDER BY p.rowid;
