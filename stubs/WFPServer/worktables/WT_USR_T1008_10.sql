-- 011 packing: the packaging material of a barcode.
SELECT 产品明细编号, 仓库, 包材条形码, 包材名称, 进货价, 销售价 FROM 包材 WHERE 包材条形码 = @Barcode OR 产品明细编号 = @Barcode;
