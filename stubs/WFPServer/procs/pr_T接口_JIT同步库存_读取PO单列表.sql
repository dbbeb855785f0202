-- 同步jit库存订单: the shop's purchase orders (PO单) brought in.
SELECT 单号 AS po_no, 内容 FROM 接口_下载记录 WHERE 类型 = 'PO单' AND 店铺编号 = @shopid;
