-- 010 bririTra, the shop tools: the shops' fifth and sixth keys (key6: when JD's token was
-- granted), the users who may run the timed order sync (right AGTG080, only for "edb_" log-ins),
-- a JD shop (no plug-in in the project; its token is renewed through JDOauth), products for a
-- shop's SKUs, and the pending-download list's batch.
ALTER TABLE 店铺 ADD COLUMN key5 TEXT DEFAULT '';
ALTER TABLE 店铺 ADD COLUMN key6 TEXT DEFAULT '';

INSERT INTO SYS_USER VALUES ('demo', 'edb_sync', 'sync123', '订单同步员', 'sync@example.com');
INSERT INTO SYS_USER VALUES ('demo', 'edb_clerk', 'clerk123', '网店客服', 'service@example.com');
CREATE TABLE SYS_USER_RIGHT (Account TEXT, UserName TEXT, 权限 TEXT, PRIMARY KEY (Account, UserName, 权限));
INSERT INTO SYS_USER_RIGHT VALUES ('demo', 'edb_sync', 'AGTG080');

-- JD: key1 app key, key2 secret, key3 the access token, key6 its grant time (renewed after 28 days).
INSERT INTO 店铺 (店铺编号, 店铺名称, 平台, 主帐号, 操作帐号, key1, key2, key3, key6)
VALUES ('S009', '演示京东店', '京东', 'demo', 'admin', 'jd-demo-app', 'jd-demo-secret', 'jd-old-token', '2020-01-01 00:00:00');

-- The software's products for the colours that shop S001 sells of P001 (its SKUs P001-W, P001-B).
INSERT INTO 产品 (产品编号, 产品名称, 条码, 单价, 库存) VALUES ('P001-W', '纯棉T恤 白色', '6900000000048', 59.0, 7);
INSERT INTO 产品 (产品编号, 产品名称, 条码, 单价, 库存) VALUES ('P001-B', '纯棉T恤 黑色', '6900000000055', 59.0, 0);

-- 同步订单 reads the pending-download list under a batch, then clears that batch (WT_USR_T2018_07).
ALTER TABLE 接口_待下载订单 ADD COLUMN 批次号 TEXT;
