-- Stand-in data server: schema and a small seed. Run once, when the data folder has no
-- wfpserver.db yet.

-- Key sets the clients use: Code1/Code2 encrypted with EncryptKey are the facade's
-- encryptcode1/encryptcode2; EncKey1..3 encrypt the work-table name, parameters and user.
-- One row per set of placeholders the modules pass.
CREATE TABLE SYS_KEYSET (Name TEXT PRIMARY KEY, Code1 TEXT, Code2 TEXT, EncryptKey TEXT, EncKey1 TEXT, EncKey2 TEXT, EncKey3 TEXT);
INSERT INTO SYS_KEYSET VALUES ('TALVENO', '<SERVER_CODE_1>', '<SERVER_CODE_2>', '<ENCRYPT_KEY>', '<ENC_KEY_1>', '<ENC_KEY_2>', '<ENC_KEY_3>');
INSERT INTO SYS_KEYSET VALUES ('DortaRo VM', '<ENCRYPT_CODE>', '<ENCRYPT_CODE_2>', '<ENCRYPT_KEY>', '<ENC_KEY_SERVER>', '<ENC_KEY_PARM>', '<ENC_KEY_NAME>');
INSERT INTO SYS_KEYSET VALUES ('DortaRo, SMS', 'ENCRYPT_CODE_1_PLACEHOLDER', 'ENCRYPT_CODE_2_PLACEHOLDER', 'ENCRYPT_KEY_PLACEHOLDER', 'ENC_KEY_1_PLACEHOLDER', 'ENC_KEY_2_PLACEHOLDER', 'ENC_KEY_3_PLACEHOLDER');
INSERT INTO SYS_KEYSET VALUES ('bririTra', 'ENCRYPT_CODE_1', 'ENCRYPT_CODE_2', 'ENCRYPT_KEY', 'SERVER_ENC_KEY', 'PARAM_ENC_KEY', 'NAME_ENC_KEY');
INSERT INTO SYS_KEYSET VALUES ('SMS user', '<ENCRYPT_CODE_1>', '<ENCRYPT_CODE_2>', '<ENCRYPT_PASSWORD>', '<ENC_KEY_1>', '<ENC_KEY_2>', '<ENC_KEY_3>');

-- Accounts (one database each) and their users, checked by MIDETOR_SYS_CheckUser.
CREATE TABLE SYS_ACCOUNT (Account TEXT PRIMARY KEY, Name TEXT);
CREATE TABLE SYS_USER (Account TEXT, UserName TEXT, Password TEXT, DisplayName TEXT, Email TEXT, PRIMARY KEY (Account, UserName));
INSERT INTO SYS_ACCOUNT VALUES ('demo', '演示帐套');
INSERT INTO SYS_USER VALUES ('demo', 'admin', 'admin123', '管理员', 'admin@example.com');
INSERT INTO SYS_USER VALUES ('demo', 'clerk', 'clerk123', '店员', 'clerk@example.com');

-- Record streams (SaveRecordStream / GetRecordStream) and stored files (FileToDBStream, DBStreamToFile).
CREATE TABLE SYS_RECORDSTREAM (WorkTable TEXT, TaskID INTEGER, UserName TEXT, Data BLOB, SavedAt TEXT, PRIMARY KEY (WorkTable, TaskID));
CREATE TABLE WFPSYS_File (FileID INTEGER PRIMARY KEY, FileName TEXT, FileData BLOB);

-- Business data of the account.
CREATE TABLE 店铺 (店铺编号 TEXT PRIMARY KEY, 店铺名称 TEXT, 平台 TEXT, 主帐号 TEXT);
INSERT INTO 店铺 VALUES ('S001', '演示淘宝店', '淘宝', 'demo');
INSERT INTO 店铺 VALUES ('S002', '演示拍拍店', '拍拍', 'demo');
CREATE TABLE 产品 (产品编号 TEXT PRIMARY KEY, 产品名称 TEXT, 条码 TEXT, 单价 REAL, 库存 INTEGER);
INSERT INTO 产品 VALUES ('P001', '纯棉T恤', '6900000000017', 59.0, 120);
INSERT INTO 产品 VALUES ('P002', '牛仔裤', '6900000000024', 139.0, 45);
INSERT INTO 产品 VALUES ('P003', '帆布鞋', '6900000000031', 89.0, 0);
CREATE TABLE 订单 (订单编号 TEXT PRIMARY KEY, 店铺编号 TEXT, 买家 TEXT, 收货人 TEXT, 快递单号 TEXT, 订单状态 TEXT, 金额 REAL, 下单时间 TEXT);
CREATE TABLE 订单明细 (订单编号 TEXT, 产品编号 TEXT, 数量 INTEGER, 单价 REAL);
INSERT INTO 订单 VALUES ('T20261201001', 'S001', 'buyer_a', '张三', 'YT1000000001', '已付款', 198.0, '2026-12-01 10:00:00');
INSERT INTO 订单明细 VALUES ('T20261201001', 'P002', 1, 139.0);
INSERT INTO 订单明细 VALUES ('T20261201001', 'P001', 1, 59.0);
INSERT INTO 订单 VALUES ('T20261201002', 'S002', 'buyer_b', '李四', '', '已付款', 89.0, '2026-12-01 11:30:00');
INSERT INTO 订单明细 VALUES ('T20261201002', 'P003', 1, 89.0);
