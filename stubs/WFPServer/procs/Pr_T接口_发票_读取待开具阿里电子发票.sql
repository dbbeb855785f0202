-- 开具阿里电子发票: the shop's orders waiting for an invoice, then the invoice settings.
SELECT 订单编号, 内容 AS 发票抬头 FROM 接口_平台请求 WHERE 类型 = '发票' AND 状态 = 0 AND 店铺编号 = @shoptype AND 主帐号 || '.' = @dbname;
SELECT 店铺编号, 店铺名称 AS 开票方 FROM 店铺 WHERE 店铺编号 = @shoptype;
