/*
 * Tests the order-sync engine against an in-process data server that each test instance starts on
 * two free ports over its own temp data folder; Dispose stops the server and kills any service
 * process still running. Some tests run the service as a separate mono process from a copied run
 * folder whose web.config is rewritten to the test's remoting port, then poll the server database
 * until the job's record appears. Other tests call the engine's classes directly with the remoting
 * url built in the constructor. Static settings such as SysInfo.Version and the shared caches are
 * set inside the tests that rely on them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using DortaRo;
using DortaRo.Common;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// The order-sync engine (004) against the data-server stand-in: its service program, the
    /// 读取订单数据 procedures, and the rules its workers rest on.
    /// </summary>
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// A fresh temp folder per instance, which the server keeps its database in and Sql queries
        /// directly.
        /// </summary>
        readonly string data = Repo.TempDir();
        readonly WFPServer.DataServer server;
        /// <summary>
        /// The first port goes to the server as its main port; the second is the remoting port that
        /// both url and the rewritten web.config point at.
        /// </summary>
        readonly int port = Repo.FreePort(), remotingPort = Repo.FreePort();
        readonly string url;
        /// <summary>
        /// Set only by StartService, so tests that never start the service leave it null for
        /// Dispose.
        /// </summary>
        Process service;

        public EngineTests()
        {
            server = new WFPServer.DataServer(data);
            server.Start(port, remotingPort);
            url = "tcp://127.0.0.1:" + remotingPort + "/WFPWS_DataSource.asmx";
        }

        public void Dispose()
        {
            // Kill is skipped once the process has exited, because Process.Kill throws on an
            // exited process.
            if (service != null && !service.HasExited)
                service.Kill();
            server.Stop();
        }

        /// <summary>
        /// Returns the first column of the first row, so COUNT(*) results arrive as long and the
        /// assertions compare them with 0L.
        /// </summary>
        object Sql(string sql, params object[] nameValues)
        {
            return ServerDb.Scalar(data, sql, nameValues);
        }

        /// <summary>Starts DortaRoService.exe from a copy of the run layout, pointed at the stand-in; returns the copy.</summary>
        string StartService(string funType, Action<string> prepare = null)
        {
            string run = Repo.TempDir();
            // Copies every file under the build output recursively; Substring(length + 1) strips
            // the output folder and its separator to keep the relative path.
            foreach (string file in Directory.GetFiles(Repo.Out("WFPCJ"), "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(run, file.Substring(Repo.Out("WFPCJ").Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // Only the literal address on port 8091 is replaced; if the copied web.config lacks
            // it, the file stays unchanged and the service connects elsewhere.
            File.WriteAllText(Path.Combine(run, "web.config"), File.ReadAllText(Path.Combine(run, "web.config")).Replace("tcp://127.0.0.1:8091/", "tcp://127.0.0.1:" + remotingPort + "/"));
            // Runs after the copy and before the start, so files it adds are in place when the
            // service first reads the folder.
            if (prepare != null)
                prepare(run);
            var info = new ProcessStartInfo("mono", "DortaRoService.exe " + funType) { UseShellExecute = false, WorkingDirectory = run };
            // MONO_IOMAP=all makes Mono ignore case and backslash differences in the paths the
            // service opens.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            service = Process.Start(info);
            return run;
        }

        /// <summary>
        /// Polls every 500 ms; a 90000 ms timeout gives 180 checks plus one more after the loop, so
        /// a condition that turns true right at the deadline still passes.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int timeoutMs = 90000)
        {
            for (int waited = 0; waited < timeoutMs; waited += 500)
            {
                if (condition()) return true;
                Thread.Sleep(500);
            }
            return condition();
        }

        [Fact]
        public void ServiceRunsTheJobOfASeededShopAndWritesItsRunRecord()
        {
            // Clearing first leaves exactly one plug-in row for the job, naming the assembly,
            // class and method the service loads.
            Sql("DELETE FROM 接口_平台插件 WHERE 功能 = '批量发货'");
            Sql("INSERT INTO 接口_平台插件 VALUES ('淘宝', '批量发货', 'Engine.Tests.dll', 'TestDelivery', 'DeliveryTrade')");
            // Counted before the service starts, because shipping changes each order's status; the
            // expected record text embeds this number.
            object toShip = Sql("SELECT COUNT(*) FROM 订单 WHERE 店铺编号 = 'S001' AND 订单状态 = '已付款' AND 快递单号 <> ''");
            StartService("Delivery", run =>
            {
                Directory.CreateDirectory(Path.Combine(run, "edb_down", "dll"));
                // The file name matches the one registered in the plug-in row.
                File.Copy(typeof(TestDelivery).Assembly.Location, Path.Combine(run, "edb_down", "dll", "Engine.Tests.dll"));
            });

            // The job runs in another process, so the test polls until its run record appears.
            Assert.True(WaitFor(() => Convert.ToInt64(Sql("SELECT COUNT(*) FROM 接口_执行日志 WHERE 功能 = '批量发货' AND 店铺编号 = 'S001'")) > 0));
            // TestDelivery reports success for every order, so with 3 orders to ship the record
            // reads 开启VM执行成功3,失败0.
            Assert.Equal("开启VM执行成功" + toShip + ",失败0", Sql("SELECT 执行结果 FROM 接口_执行日志 WHERE 功能 = '批量发货' AND 店铺编号 = 'S001'"));
            Assert.Equal("已发货", Sql("SELECT 订单状态 FROM 订单 WHERE 订单编号 = 'T20261201001'"));
            // The shop of the other platform has no plug-in for the job: no worker, no record.
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM 接口_执行日志 WHERE 店铺编号 = 'S002'"));
        }

        [Fact]
        public void DailyCleanUpDeletesOldLogsAndKeepsRecentOnes()
        {
            string run = StartService("Others", dir =>
            {
                // The timestamps put one file 10 days back and one 1 day back; the cleanup must
                // remove only the older one.
                Repo.WriteFile(dir, "Log/old.txt", "old", DateTime.Now.AddDays(-10));
                Repo.WriteFile(dir, "Log/recent.txt", "recent", DateTime.Now.AddDays(-1));
            });

            // Waits up to 30 s for the removal before checking that the recent file survived.
            Assert.True(WaitFor(() => !File.Exists(Path.Combine(run, "Log", "old.txt")), 30000));
            Assert.True(File.Exists(Path.Combine(run, "Log", "recent.txt")));
        }

        [Fact]
        public void ReadingOrderDataMovesTransitOrdersIntoTheBusinessTables()
        {
            SysInfo.Version = "1";
            string err;
            // Returns one row per step, with the step's title in column 0 and its detail in column
            // 3.
            string[,] steps = new ExcuteSql().ReadTradeInfo("demo", url, out err);

            Assert.Equal("读取订单数据--成功", steps[0, 0]);
            Assert.Equal("写入业务表2单", steps[0, 3]);
            Assert.Equal("合并2单", steps[1, 3]);
            Assert.Equal("订单守护--成功", steps[2, 0]);
            Assert.Equal(148.0, Sql("SELECT 金额 FROM 订单 WHERE 订单编号 = 'T20261212001'"));
            Assert.Equal(3L, Sql("SELECT COUNT(*) FROM 订单明细 WHERE 订单编号 IN ('T20261212001', 'T20261212002')"));
            Assert.Equal("T20261212001", Sql("SELECT 合并单号 FROM 订单 WHERE 订单编号 = 'T20261212002'"));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM 接口_订单中转 WHERE 状态 = 0"));
        }

        /// <summary>A download plug-in: page 1 reports 5 orders but brings none, page 2 reports none.</summary>
        public class TwoPageTrade
        {
            /// <summary>
            /// Ignores its inputs and always reports pages 1 and 2.
            /// </summary>
            public Dictionary<int, int> GetPageSplit(DataRow dr, ref string err, string status, ref int pages, int size)
            {
                return new Dictionary<int, int> { { 1, 1 }, { 2, 2 } };
            }

            public DataSet GetTrades(DataRow dr, ref Trade_Result tr, string batch, string status, bool guard)
            {
                // Page 1 claims 5 orders yet returns empty tables, so the job treats that page as
                // failed.
                tr.runmsg = dr["开始页码"].ToString() == "1" ? "共5条订单" : "共0条订单";
                DataSet ds = new DataSet();
                ds.Tables.Add("订单");
                ds.Tables.Add("订单明细");
                return ds;
            }
        }

        [Fact]
        public void AFailedPageKeepsTheIncrementTimeOfTheOrderDownload()
        {
            SysInfo.Version = "1";
            DataTable shop = new DataTable();
            foreach (string col in new[] { "店铺编号", "主帐号", "操作帐号", "平台类型", "key1", "key2", "key3", "key4", "同步方式", "同步间隔", "单据状态", "状态必传", "开始时间", "订单延时时间", "结束时间", "分页条数", "增量开始时间", "开始页码", "结束页码" })
                shop.Columns.Add(col);
            DateTime from = DateTime.Now.AddHours(-2);
            string start = from.ToString("yyyy-MM-dd HH:mm:ss");
            // The window starts two hours back and ends one hour later; 增量开始时间 equals the start so
            // it can be compared after the run.
            shop.Rows.Add("S001", "demo", "demo", "淘宝", "", "", "", "", "增量", "10", "", "0", start, "0", from.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss"), "100", start, "", "");
            var job = new DortaRo.OPClass.OPIncrementTrade { Dr = shop.Rows[0], IsVM = true };
            DataRow after;
            // after receives the shop row the job hands on to its next pass.
            job.Execute(url, typeof(TwoPageTrade), out after, new TwoPageTrade(), typeof(TwoPageTrade).GetMethod("GetTrades"), "同步订单", new Dictionary<string, string>(), new threadList(), false, new Dictionary<string, bool>(), new Dictionary<string, ThreadRun>(), "360", url);

            // Page 1 failed, so neither the stored nor the next pass's start moves past it.
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM 接口_增量时间 WHERE 店铺编号 = 'S001' AND 类型 = '同步订单'"));
            Assert.Equal(start, after["增量开始时间"]);
        }

        [Fact]
        public void PauseListStopsOnlyThePausedJobOfTheShop()
        {
            // Pauses a single job of S001 on the server; GetExitList then returns it.
            Sql("UPDATE 接口_店铺功能 SET 是否暂停 = 1 WHERE 店铺编号 = 'S001' AND 功能 = '批量发货'");
            string err;
            DataTable paused = ExcuteSql.GetExitList(url, out err).Tables[0];
            var dicExit = new Dictionary<string, string>();
            foreach (DataRow dr in paused.Rows)
                dicExit[dr["功能"].ToString() + dr["主帐号"] + dr["店铺编号"]] = "";
            DataTable shop = new DataTable();
            shop.Columns.Add("主帐号");
            shop.Columns.Add("店铺编号");
            DataRow s001 = shop.Rows.Add("demo", "S001");

            Assert.Null(err);
            Assert.False(RunList.stopRun(dicExit, s001, "同步订单"));
            // The first check of the paused job finds its key and reports a stop.
            Assert.True(RunList.stopRun(dicExit, s001, "批量发货"));
            // The entry is taken when the worker stops, so a restarted worker runs on.
            Assert.False(RunList.stopRun(dicExit, s001, "批量发货"));
        }

        [Fact]
        public void AWindowWithNoEndTimeYetMovesOnFromNow()
        {
            DataTable shop = new DataTable();
            shop.Columns.Add("店铺编号");
            shop.Columns.Add("开始时间");
            shop.Columns.Add("结束时间");
            DataRow s001 = shop.Rows.Add("S001", "", "");

            // With an interval of 10 the bounds accept a start 11 to 13 minutes back and an end
            // within the last minute.
            ZendazoDataCheck.UpdateStartEndDate(s001, 10);

            Assert.InRange(DateTime.Parse((string)s001["开始时间"]), DateTime.Now.AddMinutes(-13), DateTime.Now.AddMinutes(-11));
            Assert.InRange(DateTime.Parse((string)s001["结束时间"]), DateTime.Now.AddMinutes(-1), DateTime.Now);
            // The order download's window with no start yet: the start is six hours on.
            s001["开始时间"] = "";
            // Same empty start, but the order-download variant puts it 5 to 7 hours ahead, per the
            // bounds below.
            ZendazoDataCheck.UpdateTradeStartEndDate(s001, 10);
            Assert.InRange(DateTime.Parse((string)s001["开始时间"]), DateTime.Now.AddHours(5), DateTime.Now.AddHours(7));
        }

        [Fact]
        public void AnUnreadableErrorListLeavesAPlatformErrorAsItCame()
        {
            // The first load makes the list's folder (a list of another root element is written in it).
            CheckInterfaceMessage.UpdateConfigMessage();
            // Overwrites the list with a wrong root element, so the second load has to cope with
            // an unreadable list.
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\configErrMessage\PlatErrConfig.xml", "<errResponse />");
            CheckInterfaceMessage.UpdateConfigMessage();
            string reply = "<platResponse><platCode>isv.x</platCode></platResponse>";

            // With no usable mapping the error code is the whole reply unchanged.
            Assert.Equal(reply, CheckInterfaceMessage.backInterfaceMessage(reply, "同步订单").errCode);
        }

        [Fact]
        public void AnOrderPushSendsItsParametersWhole()
        {
            // A fresh port each run; HttpListener prefixes must end with a slash.
            string address = "http://127.0.0.1:" + Repo.FreePort() + "/";
            HttpListener http = new HttpListener();
            http.Prefixes.Add(address);
            http.Start();
            string body = null;
            // Serves exactly one request: it keeps the body, replies {} and closes the response.
            Task serve = http.GetContextAsync().ContinueWith(t =>
            {
                using (StreamReader r = new StreamReader(t.Result.Request.InputStream)) body = r.ReadToEnd();
                t.Result.Response.OutputStream.Write(new byte[] { (byte)'{', (byte)'}' }, 0, 2);
                t.Result.Response.Close();
            });
            string requestUrl;

            // The shop id holds &, + and %, which would split or corrupt a form body unless each
            // is encoded.
            Assert.Equal("{}", DortaRo.Interface.PushMessage.OrderPushMessageRest.InvokeAPI(address, "data", "", new DortaRo.Interface.PushMessage.Model.APIRestParameters("", "demo", "淘宝", "S&1+2%", "", "", "", "1", "100"), Path.Combine(data, "push"), out requestUrl));
            // Waiting for the handler ensures body is set before it is parsed.
            serve.Wait();
            http.Stop();
            Assert.Contains("\"shopId\":\"S&1+2%\"", HttpUtility.ParseQueryString(body)["requestJson"]);
        }

        [Fact]
        public void LogsMaskEachSecretWholeAndKeepTheRestOfTheRequest()
        {
            // Only the appkey and session values turn into asterisks; the method and v parameters
            // stay readable.
            Assert.Equal("http://127.0.0.1/router?appkey=*******&method=taobao.trades.sold.get&session=**********&v=2.0",
                Log.RegexReplace("http://127.0.0.1/router?appkey=12345678&method=taobao.trades.sold.get&session=6100a1b2c3d4e5f6&v=2.0"));
        }

        [Fact]
        public void ShopListCacheServesTheListUntilItExpires()
        {
            DataTable shops = new DataTable();
            // Absolute expiry 300 ms ahead with no sliding window, so reads do not extend the
            // lifetime.
            ShopListCache.SetCache("engine-test-shops", shops, DateTime.Now.AddMilliseconds(300), TimeSpan.Zero);

            Assert.Same(shops, ShopListCache.GetCache("engine-test-shops"));
            // Sleeps for twice the lifetime so the entry has surely expired.
            Thread.Sleep(600);
            Assert.Null(ShopListCache.GetCache("engine-test-shops"));
        }

        [Fact]
        public void OfTwoCachedFilesTheOneEditedIsReloaded()
        {
            string dir = Repo.TempDir();
            File.WriteAllText(Path.Combine(dir, "engine-test-a.xml"), "a1");
            File.WriteAllText(Path.Combine(dir, "engine-test-b.xml"), "b1");
            // Both files are cached under their names without the extension.
            CacheData.UpdateConfigMessage(dir, "engine-test-a", "xml");
            CacheData.UpdateConfigMessage(dir, "engine-test-b", "xml");

            // Only file a changes; the test allows up to 10 s for the cache to notice and reload
            // it.
            File.WriteAllText(Path.Combine(dir, "engine-test-a.xml"), "a2");

            Assert.True(WaitFor(() => (string)CacheData.GetCache("engine-test-a") == "a2", 10000));
        }
    }
}
