-- 010 shop tools: the items last downloaded from shop @shopid (WT_USR_T2018_04).
SELECT 商品数字id, 商品属性, 品名, 条形码, 库存数量, 产品所属, 是否主产品, 记录时间 FROM 接口_网店商品
WHERE 主帐号 = rtrim(@dbname, '.') AND 店铺编号 = @shopid ORDER BY rowid;
