-- 010 shop tools: the items last downloaded from shop @shopid (WT_USR_T2018_04, 同步商品).
SELECT 商品id, 商品数字id, 商品属性, 是否主产品, 品名, 条形码, 规格, 库存数量, 上下架状态, 更新时间 FROM 接口_网店产品
WHERE 主帐号 = rtrim(@dbname, '.') AND 店铺编号 = @shopid ORDER BY rowid;
