-- The rights of the calling user (e.g. AGTG080, 订单同步员, which the shop tools' order sync asks for).
SELECT 权限 FROM SYS_USER_RIGHT WHERE UserName = @WFPUSER ORDER BY 权限;
