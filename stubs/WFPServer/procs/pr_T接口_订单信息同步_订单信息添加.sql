-- 同步订单信息: an order record brought in.
INSERT INTO 接口_下载记录 (主帐号, 类型, 单号, 内容) VALUES (@dbname, '订单信息', @sendcode,
  @ordertype || ' ' || @linkman || ' ' || @tel || ' ' || @address || ' ' || @brand || ' ' || @spec || ' ' || @color || ' ' || @amount || ' ' || @price || ' ' || @date);
SELECT '添加成功' AS 提示;
