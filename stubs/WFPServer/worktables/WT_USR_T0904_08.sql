-- 007 sync: page @oCurrentPage of the customers (WFPUSER_C1103) changed since the local watermark.
SELECT rowid AS objid, rowver, 客户编码, 客户名称, 会员卡号, 密码, 客户收货人, 客户类别, 客户等级, 手机, 联系电话, 省, 市, 县区, 收货地址,
    积分, 预付款余额, 邮编, 买家ID, 所属经销商
FROM 客户 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver LIMIT CAST(@oPageSize AS INTEGER) OFFSET CAST(@oCurrentPage AS INTEGER) * CAST(@oPageSize AS INTEGER);
