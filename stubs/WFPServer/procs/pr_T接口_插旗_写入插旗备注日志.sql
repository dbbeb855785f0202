-- 订单插旗: one order's flag result (resultType 0..1 done).
UPDATE 接口_平台请求 SET 状态 = 1, 结果 = @resultType || ' ' || IFNULL(@responestr, '') WHERE 类型 = '插旗' AND 店铺编号 = @shopid AND 订单编号 IN (@yid, @tid);
SELECT changes() AS 提示;
