/*
 * Runs the engine's service program as a separate Mono process against a local data server and a
 * platform gateway backed by an XML store; both are started in the constructor and stopped in
 * Dispose. Each test first changes server tables or the store's XML, then calls RunJobs, which
 * enables only the named jobs, starts the service from a copied run layout and waits until every
 * expected shop has a new run-log record. Results are then read back through Sql, Record and
 * Platform. Reads and edits of the store's XML lock store.Sync, which the store also exposes to
 * the gateway's request handling. Platform faults are injected as fault elements with a method, a
 * code and a count.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// The platform plug-ins 001 (PaiPai), 002 (Taobao) and 003 (Taobao distribution) run by the
    /// engine's service program, against the data-server and platform stand-ins started here.
    /// </summary>
    public class PlugInsTests : IDisposable
    {
        /// <summary>
        /// Separate temporary folders, so server data and platform data of one test never meet
        /// another's.
        /// </summary>
        readonly string data = Repo.TempDir(), platformData = Repo.TempDir();
        readonly WFPServer.DataServer server;
        readonly PlatformApi.Store store;
        readonly PlatformApi.Gateway gateway;
        /// <summary>
        /// The remoting port is written into the service's configs and passed to ReadTradeInfo; the
        /// platform port replaces 8190 in those configs.
        /// </summary>
        readonly int remotingPort = Repo.FreePort(), platformPort = Repo.FreePort();
        Process service;

        public PlugInsTests()
        {
            server = new WFPServer.DataServer(data);
            // Only the second port, the remoting one, is handed to the service; the first is just
            // a free port.
            server.Start(Repo.FreePort(), remotingPort);
            store = new PlatformApi.Store(platformData);
            gateway = new PlatformApi.Gateway(store);
            gateway.Start(platformPort);
        }

        public void Dispose()
        {
            // RunJobs normally kills the service itself. This catches the case where its wait
            // assertion failed while the process was still running.
            if (service != null && !service.HasExited)
                service.Kill();
            gateway.Stop();
            server.Stop();
        }

        object Sql(string sql)
        {
            return ServerDb.Scalar(data, sql);
        }

        /// <summary>The platform's record (trade, dealInfo, purchase_order, item …) whose field is value.</summary>
        string Platform(string record, string field, string value, string wanted)
        {
            // First throws if no record has the field value, so a missing record fails the test at
            // this point.
            lock (store.Sync)
                return store.Root.Descendants(record).First(r => (string)r.Element(field) == value).Element(wanted).Value;
        }

        /// <summary>
        /// Runs the engine on these jobs only: DortaRoService.exe from a copy of the run layout,
        /// its data server and platform gateways pointed at the stand-ins; waits for a new run
        /// record of each seeded shop's job that is not paused.
        /// </summary>
        void RunJobs(params string[] jobs)
        {
            // Builds a SQL IN list; for example, jobs 同步商品 and 上下架 give ('同步商品', '上下架'). The names
            // are inserted without escaping.
            string jobList = "('" + string.Join("', '", jobs) + "')";
            // Assigns each row the result of the IN test, so the listed jobs become automatic and
            // every other job is switched off.
            Sql("UPDATE 接口_主体功能 SET 是否自动执行 = 功能列表 IN " + jobList);
            // The highest existing log ID, or 0 if there are none, so only records written by this
            // run are counted later.
            object before = Sql("SELECT IFNULL(MAX(ID), 0) FROM 接口_执行日志");
            string run = Repo.TempDir();
            // Copies the WFPCJ build output into a fresh folder, keeping relative paths (the
            // prefix plus its separator is cut off), so the config edits below never touch the
            // build output.
            foreach (string file in Directory.GetFiles(Repo.Out("WFPCJ"), "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(run, file.Substring(Repo.Out("WFPCJ").Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // Points the remoting address and the platform host in both configs at this test's
            // ports instead of 8091 and 8190.
            foreach (string config in new[] { "web.config", "DortaRoService.exe.config" })
                File.WriteAllText(Path.Combine(run, config), File.ReadAllText(Path.Combine(run, config))
                    .Replace("tcp://127.0.0.1:8091/", "tcp://127.0.0.1:" + remotingPort + "/").Replace("127.0.0.1:8190", "127.0.0.1:" + platformPort));
            var info = new ProcessStartInfo("mono", "DortaRoService.exe") { UseShellExecute = false, WorkingDirectory = run };
            // Makes Mono's file access ignore case and accept backslashes, so paths written for
            // Windows resolve.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            service = Process.Start(info);
            // Counts distinct shop-and-job pairs, so a shop that logs the same job twice is still
            // counted once.
            string records = "SELECT COUNT(DISTINCT 店铺编号 || 功能) FROM 接口_执行日志 WHERE ID > " + before + " AND 功能 IN " + jobList;
            // Expects one record per unpaused shop job whose shop's platform has a plug-in for
            // that job. For example, three such shops with one paused gives an expected count of
            // 2.
            int expected = Convert.ToInt32(Sql("SELECT COUNT(*) FROM 接口_店铺功能 f JOIN 店铺 s ON s.店铺编号 = f.店铺编号 JOIN 接口_平台插件 p ON p.平台类型 = s.平台 AND p.功能 = f.功能 WHERE f.是否暂停 = 0 AND f.功能 IN " + jobList));
            // Polls every 500 ms and fails once 180000 ms, three minutes, have passed without
            // enough records.
            for (int waited = 0; Convert.ToInt32(Sql(records)) < expected; waited += 500)
            {
                Assert.True(waited < 180000, "no run record of " + string.Join(",", jobs));
                Thread.Sleep(500);
            }
            // WaitForExit after Kill means the service has stopped before a second RunJobs copies
            // a new layout, as in TaobaoRatesAreStoredOnceWithTheirShop.
            service.Kill();
            service.WaitForExit();
        }

        string Record(string shop, string job)
        {
            // Gives null when the shop has no record for the job, which
            // APausedShopsJobIsNotRunWhileTheOtherShopsRun relies on.
            return (string)Sql("SELECT 是否成功 || ':' || 执行结果 FROM 接口_执行日志 WHERE 店铺编号 = '" + shop + "' AND 功能 = '" + job + "'");
        }

        [Fact]
        public void EachPlugInDownloadsItsShopsOrdersIntoTheTransitTables()
        {
            RunJobs("同步订单");

            foreach (string shop in new[] { "S001", "S002", "S003" })
                Assert.Equal("成功:开启VM执行下载2,导入2,更新0!写入中转表成功", Record(shop, "同步订单"));
            Assert.Equal("WAIT_SELLER_SEND_GOODS", Sql("SELECT 订单状态 FROM 接口_订单中转 WHERE 订单编号 = 'T20261201003'"));
            Assert.Equal("周八", Sql("SELECT 收货人姓名 FROM 接口_订单中转 WHERE 订单编号 = 'T20261201003'"));
            Assert.Equal(89.0, Sql("SELECT 买家实际支付金额 FROM 接口_订单中转 WHERE 订单编号 = 'T20261201002'"));
            Assert.Equal("P003", Sql("SELECT 商家编码 FROM 接口_订单明细中转 WHERE 订单编号 = 'T20261201002'"));
            Assert.Equal("孙七", Sql("SELECT 收货人姓名 FROM 接口_订单中转 WHERE 订单编号 = 'FX20261201005'"));
            Assert.Equal(2L, Sql("SELECT 购买数量 FROM 接口_订单明细中转 WHERE 订单编号 = 'FX20261201005'"));
        }

        [Fact]
        public void APausedShopsJobIsNotRunWhileTheOtherShopsRun()
        {
            // With S001 paused, the expected count in RunJobs excludes it, so the wait ends on
            // S002 and S003 alone.
            Sql("UPDATE 接口_店铺功能 SET 是否暂停 = 1 WHERE 店铺编号 = 'S001' AND 功能 = '同步订单'");

            RunJobs("同步订单");

            Assert.Null(Record("S001", "同步订单"));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM 接口_订单中转 WHERE 订单编号 = 'T20261201003'"));
            Assert.StartsWith("成功:", Record("S002", "同步订单"));
        }

        [Fact]
        public void ADownloadedOrderGivenAWaybillIsShipped()
        {
            RunJobs("同步订单");
            // 读取订单数据 (its worker first waits 10 minutes) as the engine calls it.
            DortaRo.SysInfo.Version = "1";
            string err;
            // Called in this test process against the server's remoting address, moving downloaded
            // transit orders into 订单 before shipping.
            new DortaRo.Common.ExcuteSql().ReadTradeInfo("demo", "tcp://127.0.0.1:" + remotingPort + "/WFPWS_DataSource.asmx", out err);
            Assert.Equal("已付款", Sql("SELECT 订单状态 FROM 订单 WHERE 订单编号 = 'T20261201003'"));
            Assert.Equal("已付款", Sql("SELECT 订单状态 FROM 订单 WHERE 订单编号 = 'FX20261201006'"));
            // A waybill number gives the order something to ship with, so the next 批量发货 run ships
            // it.
            Sql("UPDATE 订单 SET 快递单号 = 'YT1000000003' WHERE 订单编号 = 'T20261201003'");

            RunJobs("批量发货");

            Assert.Equal("已发货", Sql("SELECT 订单状态 FROM 订单 WHERE 订单编号 = 'T20261201003'"));
            Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", Platform("trade", "tid", "T20261201003", "status"));
            Assert.Equal("YT1000000003", Platform("trade", "tid", "T20261201003", "out_sid"));
        }

        [Fact]
        public void EachPlugInShipsItsShopsWaitingOrder()
        {
            RunJobs("批量发货");

            foreach (string order in new[] { "T20261201001", "PP20261201004", "FX20261201005" })
            {
                Assert.Equal("已发货", Sql("SELECT 订单状态 FROM 订单 WHERE 订单编号 = '" + order + "'"));
                Assert.Equal(0L, Sql("SELECT deliveryresult FROM 接口_发货日志 WHERE tid = '" + order + "'"));
            }
            Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", Platform("trade", "tid", "T20261201001", "status"));
            Assert.Equal("YT1000000001", Platform("trade", "tid", "T20261201001", "out_sid"));
            Assert.Equal("DS_WAIT_BUYER_RECEIVE", Platform("dealInfo", "dealCode", "PP20261201004", "dealState"));
            Assert.Equal("YT1000000004", Platform("dealInfo", "dealCode", "PP20261201004", "logisticsCode"));
            Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", Platform("purchase_order", "id", "FX20261201005", "status"));
        }

        [Fact]
        public void EachPlugInDownloadsItemsAndPushesStockAndListing()
        {
            RunJobs("同步商品", "上下架");

            Assert.Equal(3L, Sql("SELECT COUNT(*) FROM 接口_网店产品 WHERE 店铺编号 = 'S001' AND 更新时间 IS NOT NULL"));
            Assert.Equal(15L, Sql("SELECT 库存数量 FROM 接口_网店产品 WHERE 商品属性 = '1627207:28320'"));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM 接口_网店产品 WHERE 待上下架 = 1"));
            // Taobao: a SKU to no stock, an item in stock listed.
            Assert.Equal("0", Platform("sku", "properties", "1627207:28341", "quantity"));
            Assert.Equal("onsale", Platform("item", "num_iid", "520000002", "approve_status"));
            Assert.Equal("45", Platform("item", "num_iid", "520000002", "num"));
            // PaiPai: an item out of stock taken off sale, a SKU given stock.
            Assert.Equal("IS_IN_STORE", Platform("item", "itemCode", "PPITEM02", "itemState"));
            Assert.Equal("30", Platform("stock", "stockAttr", "颜色:黑色", "stockCount"));
            // Distribution: its last SKU to no stock is refused while listed, so it is delisted first.
            Assert.Equal("down", Platform("fenxiao_product", "pid", "7001", "status"));
            Assert.Equal("0", Platform("fenxiao_sku", "properties", "1627207:28326", "quantity"));
            Assert.Equal("up", Platform("fenxiao_product", "pid", "7002", "status"));
        }

        [Fact]
        public void AStockPushThePlatformRefusesIsNotRecordedAsPushed()
        {
            lock (store.Sync)
                store.Root.Add(new XElement("fault", new XAttribute("method", "taobao.item.update"), new XAttribute("code", "isv.item-update-service-error"), new XAttribute("count", 1)));

            RunJobs("上下架");

            // The listing call after it succeeds, but the stock of 45 never reached the platform.
            Assert.Equal("onsale", Platform("item", "num_iid", "520000002", "approve_status"));
            // A refused push must not be stored as the last pushed quantity, or a later run would
            // not push 45 again.
            Assert.NotEqual("45", Sql("SELECT 上次更新数量 FROM 接口_网店产品 WHERE 商品id = '520000002'"));
        }

        [Fact]
        public void AnItemWhoseBrandHasNoValueNameIsStillDownloaded()
        {
            lock (store.Sync)
                store.Root.Descendants("item").First(i => (string)i.Element("num_iid") == "520000002").Element("props_name").Value = "20000:3275069:品牌";

            RunJobs("同步商品");

            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM 接口_网店产品 WHERE 商品id = '520000002' AND 更新时间 IS NOT NULL"));
        }

        [Fact]
        public void TaobaoRatesAreStoredOnceWithTheirShop()
        {
            RunJobs("同步评价");
            // Running the job twice checks that an already stored rate is not stored again.
            RunJobs("同步评价");

            Assert.Equal("成功:VM执行评价1条", Record("S001", "同步评价"));
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM 接口_下载记录 WHERE 类型 = '评价'"));
            Assert.Equal("S001", Sql("SELECT 店铺编号 FROM 接口_下载记录 WHERE 类型 = '评价' AND 单号 = 'T20261120001' AND 内容 = 'good 质量很好'"));
        }

        [Fact]
        public void AServiceErrorIsRetried()
        {
            // The first credential check of the Taobao shop meets a service error; without a retry
            // the shop's download would stop there.
            lock (store.Sync)
                store.Root.Add(new XElement("fault", new XAttribute("method", "taobao.user.seller.get"), new XAttribute("code", "isp.remote-service-error"), new XAttribute("count", 1)));

            RunJobs("同步订单");

            Assert.Equal("成功:开启VM执行下载2,导入2,更新0!写入中转表成功", Record("S001", "同步订单"));
            Assert.Equal(0, (int)store.Root.Element("fault").Attribute("count"));
        }

        [Fact]
        public void ARefusedSessionOrSignatureStopsTheShopsDownload()
        {
            // S001's key3 and S002's key2 are changed to values the gateway refuses, one for each
            // platform.
            Sql("UPDATE 店铺 SET key3 = 'expired-session' WHERE 店铺编号 = 'S001'");
            Sql("UPDATE 店铺 SET key2 = 'wrong-secret' WHERE 店铺编号 = 'S002'");

            RunJobs("同步订单");

            // Taobao's invalid session may not be retried; PaiPai refuses the signature.
            Assert.StartsWith("失败:开启VM执行授权码填写错误:不可以重试invalid session", Record("S001", "同步订单"));
            Assert.StartsWith("失败:开启VM执行授权码填写错误", Record("S002", "同步订单"));
            // Rows marked 批次号 'seed' were there before the run; no other row may appear for the
            // two refused shops, while S003 still downloads its two.
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM 接口_订单中转 WHERE 店铺编号 IN ('S001', 'S002') AND 批次号 <> 'seed'"));
            Assert.Equal(2L, Sql("SELECT COUNT(*) FROM 接口_订单中转 WHERE 店铺编号 = 'S003'"));
        }

        [Fact]
        public void DeliveryResultsUpToTwoShipAndHigherOnesDoNot()
        {
            // Already shipped on the platform: 002 answers AlreadyDelivery (1), the order counts as shipped.
            lock (store.Sync)
                store.Root.Descendants("trade").First(t => (string)t.Element("tid") == "T20261201001").Element("status").Value = "WAIT_BUYER_CONFIRM_GOODS";
            // An order the platform does not know fails (above 2) and waits for the next pass.
            Sql("INSERT INTO 订单 (订单编号, 店铺编号, 买家, 收货人, 快递单号, 订单状态, 金额, 下单时间) VALUES ('T20261201099', 'S001', 'buyer_x', '某人', 'YT1000000099', '已付款', 10, '2026-12-01 18:00:00')");

            // Runs shipping on an order the platform already shows as shipped and on one it does
            // not know.
            RunJobs("批量发货");

            Assert.Equal(1L, Sql("SELECT deliveryresult FROM 接口_发货日志 WHERE tid = 'T20261201001'"));
            Assert.Equal("已发货", Sql("SELECT 订单状态 FROM 订单 WHERE 订单编号 = 'T20261201001'"));
            // Any result above 2 counts as a failure, so the order keeps its 已付款 status for the
            // next pass.
            Assert.True((long)Sql("SELECT deliveryresult FROM 接口_发货日志 WHERE tid = 'T20261201099'") > 2);
            Assert.Equal("已付款", Sql("SELECT 订单状态 FROM 订单 WHERE 订单编号 = 'T20261201099'"));
        }
    }
}
