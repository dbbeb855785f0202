-- The pause list: jobs stopped for a shop.
SELECT 功能, 主帐号, 店铺编号 FROM 接口_店铺功能 WHERE 是否暂停 = 1;
