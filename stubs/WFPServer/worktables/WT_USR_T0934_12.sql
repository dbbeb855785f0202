-- 009 startup: couriers and their default templates, print templates, warehouses, the
-- delivery/summary/second-sort templates, print parameters.
SELECT rowid AS objid, 快递公司编号, 快递公司名称, 对应打印模板 FROM 快递公司 ORDER BY rowid;
SELECT 模板编号, 模板名称, 模板类型, 模板内容 FROM 打印模板 ORDER BY rowid;
SELECT 仓库编号, 仓库名称 FROM 仓库;
SELECT 模板类型, 对应打印模板 FROM 单据模板;
SELECT 编码, 值 FROM 打印参数;
