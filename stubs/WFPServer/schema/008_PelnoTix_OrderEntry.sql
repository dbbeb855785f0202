-- 006 order entry (录入订单), after 008's file whose tables it extends: the carriers' freight rules
-- (区运费: first weight and fee, each further weight unit's fee; the default rule of a carrier), the
-- carriers, warehouse and customer classes the order-entry users may use, and the columns of 订单
-- an entered order fills.
INSERT INTO POS_区运费 (objid, rowver, AD0006, AI0016, AI0017, AM0026, AM0027, runtype, TB0050, TC0351) VALUES (1, 1, 'YTO', 1, 1, 8, 3, 'False', '1', '1');
INSERT INTO POS_区运费 (objid, rowver, AD0006, AI0016, AI0017, AM0026, AM0027, runtype, TB0050, TC0351) VALUES (2, 2, 'SF', 1, 1, 12, 5, 'False', '1', '1');

INSERT INTO POS_快递权限 VALUES (2, 2, 'zendazo_a01', 'YTO');
INSERT INTO POS_快递权限 VALUES (3, 3, 'zendazo_a01', 'SF');
INSERT INTO POS_快递权限 VALUES (4, 4, 'zendazo_b01', 'YTO');
INSERT INTO POS_快递权限 VALUES (5, 5, 'zendazo_b01', 'SF');
INSERT INTO POS_快递权限 VALUES (6, 6, 'zendazo_c01', 'SF');
INSERT INTO POS_仓库操作员 VALUES (2, 2, 'CK01', 'zendazo_c01');

-- 客户分类用户权限 (WFPUSER_C0102): the customer classes a user's look-up shows (客户权限 on).
ALTER TABLE POS_客户分类权限 ADD COLUMN 账号 TEXT;
INSERT INTO POS_客户分类权限 (objid, rowver, TC0011, 分类编号, 账号) VALUES (1, 1, 'zendazo_a01', 'LB1', 'zendazo_a01');
INSERT INTO POS_客户分类权限 (objid, rowver, TC0011, 分类编号, 账号) VALUES (2, 2, 'zendazo_b01', 'LB1', 'zendazo_b01');
INSERT INTO POS_客户分类权限 (objid, rowver, TC0011, 分类编号, 账号) VALUES (3, 3, 'zendazo_c01', 'LB1', 'zendazo_c01');

ALTER TABLE 订单 ADD COLUMN 发票抬头 TEXT DEFAULT '';
ALTER TABLE 订单 ADD COLUMN 发票类型 TEXT DEFAULT '';
