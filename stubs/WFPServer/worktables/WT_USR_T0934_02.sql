-- 009 query lists: conditions, predicates, joins, warehouses, shops, couriers, channels.
SELECT column1 AS objid, column1 AS objname FROM (VALUES ('订单编号'), ('快递单号'), ('收货人'), ('买家ID'));
SELECT column1 AS objid, column1 AS objname FROM (VALUES ('包含'), ('等于'));
SELECT column1 AS objid, column1 AS objname FROM (VALUES ('而且'), ('或者'));
SELECT 仓库编号 AS objid, 仓库名称 AS objname FROM 仓库;
SELECT 店铺编号 AS objid, 店铺名称 AS objname FROM 店铺;
SELECT 快递公司编号 AS objid, 快递公司名称 AS objname FROM 快递公司;
SELECT DISTINCT 平台 AS objid, 平台 AS objname FROM 店铺;
