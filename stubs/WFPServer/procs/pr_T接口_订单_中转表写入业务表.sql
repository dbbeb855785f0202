-- 读取订单数据: moves the account's (@Dbname "demo.") new transit orders into 订单 and 订单明细.
-- The platform's state (Taobao and its distribution, PaiPai's DS_…) becomes the business state:
-- paid and waiting to ship 已付款 (what 批量发货 ships), unpaid 未付款, shipped or done 已发货,
-- closed 交易关闭; any other is kept as it is.
SELECT '写入业务表' || COUNT(*) || '单' AS 提示 FROM 接口_订单中转 WHERE 状态 = 0 AND 主帐号 || '.' = @Dbname;
INSERT OR IGNORE INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间)
SELECT 订单编号, 店铺编号, 买家会员名, 收货人姓名, IFNULL(物流单号, ''), CASE
  WHEN 订单状态 IN ('WAIT_SELLER_SEND_GOODS', 'DS_WAIT_SELLER_DELIVERY') THEN '已付款'
  WHEN 订单状态 IN ('WAIT_BUYER_PAY', 'TRADE_NO_CREATE_PAY', 'DS_WAIT_BUYER_PAY') THEN '未付款'
  WHEN 订单状态 IN ('WAIT_BUYER_CONFIRM_GOODS', 'TRADE_BUYER_SIGNED', 'TRADE_FINISHED', 'DS_WAIT_BUYER_RECEIVE', 'DS_DEAL_END_NORMAL') THEN '已发货'
  WHEN 订单状态 IN ('TRADE_CLOSED', 'TRADE_CLOSED_BY_TAOBAO', 'DS_CLOSED', 'DS_DEAL_CANCELLED') THEN '交易关闭'
  ELSE 订单状态 END, 买家实际支付金额, 订单创建时间
FROM 接口_订单中转 WHERE 状态 = 0 AND 主帐号 || '.' = @Dbname;
INSERT INTO 订单明细 (订单编号, 产品编号, 数量, 单价)
SELECT d.订单编号, d.商家编码, d.购买数量, d.价格 FROM 接口_订单明细中转 d
JOIN 接口_订单中转 t ON t.店铺编号 = d.店铺编号 AND t.订单编号 = d.订单编号 AND t.批次号 = d.批次号
WHERE t.状态 = 0 AND t.主帐号 || '.' = @Dbname AND NOT EXISTS (SELECT 1 FROM 订单明细 m WHERE m.订单编号 = d.订单编号);
UPDATE 接口_订单中转 SET 状态 = 1 WHERE 状态 = 0 AND 主帐号 || '.' = @Dbname;
