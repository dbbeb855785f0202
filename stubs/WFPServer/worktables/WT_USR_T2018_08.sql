-- 010 shop tools: a run record of the order sync or the shipping loop (as the engine's
-- pr_T接口_系统_写入执行结果日志 writes it).
INSERT INTO 接口_执行日志 (主帐号, 平台类型, 店铺编号, 功能, 开始时间, 结束时间, 执行开始时间, 执行结束时间, 是否成功, 执行信息, 执行结果, 运行模式, 文件1, 文件2, 批次号)
VALUES (@Dbname, @PlatForm, @shopid, @runtype, @starttime, @endtime, @excutestarttime, @excuteendtime, @success, @excuterunmsg, @excutemsg, @runmodel, @file1, @file2, @runbatch);
SELECT last_insert_rowid() AS ID;
