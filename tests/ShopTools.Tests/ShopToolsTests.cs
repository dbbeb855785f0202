/*
 * Starts a data server on a free port over a temporary data directory, and a platform gateway
 * whose store is seeded from seed.xml, then drives the shop tools in two ways. The T1-T4 tests go
 * through ShopToolsDriver.exe in a freshly copied run directory. The other tests call into the
 * tools assembly by reflection in-process. Run passes the job, both endpoints, the credentials,
 * the database path and an output file to the driver, then parses the name=value lines the driver
 * writes. Assertions read the server database through Sql and the platform store through Record.
 * Both servers are started in the constructor, and Dispose stops the gateway before the data
 * server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using bririTra;
using bririTra.BLL;
using midetor;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// The shop tools (010) opened from the main program, against the data-server and platform
    /// stand-ins: T1-T4 run by ShopToolsDriver.exe beside midetor.exe in a copy of the run layout
    /// (where 010 finds the plug-ins), then the rules the jobs rest on.
    /// </summary>
    public class ShopToolsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own data directories
        /// and ports and never shares a database or a store.
        /// </summary>
        readonly string data = Repo.TempDir(), platformData = Repo.TempDir();
        readonly int port = Repo.FreePort(), platformPort = Repo.FreePort();
        readonly WFPServer.DataServer server;
        readonly PlatformApi.Gateway gateway;
        readonly PlatformApi.Store store;

        public ShopToolsTests()
        {
            server = new WFPServer.DataServer(data);
            server.Start(port);
            // The seed is edited and saved into platformData as store.xml before Store reads that
            // directory, so the gateway serves the edited trade.
            XDocument seed = XDocument.Load(Repo.Out("stubs", "PlatformApi", "seed.xml"));
            // T2 syncs the orders of the last days: one Taobao order is made today's.
            seed.Descendants("trade").First(t => (string)t.Element("tid") == "T20261201003").SetElementValue("created", DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            seed.Save(Path.Combine(platformData, "store.xml"));
            store = new PlatformApi.Store(platformData);
            gateway = new PlatformApi.Gateway(store);
            gateway.Start(platformPort);
        }

        public void Dispose()
        {
            gateway.Stop();
            server.Stop();
        }

        /// <summary>
        /// Reads one value straight from the database files under data. SQLite integers come back
        /// as long, which is why asserts compare with 0L, 15L and so on.
        /// </summary>
        object Sql(string sql)
        {
            return ServerDb.Scalar(data, sql);
        }

        /// <summary>
        /// Returns the first element called name whose child key equals value, and throws if there
        /// is none. The lock on store.Sync keeps the read apart from the gateway's changes.
        /// </summary>
        XElement Record(string name, string key, string value)
        {
            lock (store.Sync)
                return store.Root.Descendants(name).First(r => (string)r.Element(key) == value);
        }

        /// <summary>Runs a job of the driver as a user of the seed; returns what it saw.</summary>
        Dictionary<string, string> Run(string job, string user, string password, params string[] values)
        {
            // Each call gets its own run directory, so jobs never see one another's copied files
            // or output.
            string run = Repo.TempDir(), output = Path.Combine(run, "seen.txt");
            foreach (string file in Directory.GetFiles(Repo.Out("WFPCJ"), "*", SearchOption.AllDirectories))
            {
                // Substring drops the WFPCJ root and its separator, keeping the relative layout,
                // e.g. WFPCJ/plugins/a.dll becomes plugins/a.dll under run.
                string target = Path.Combine(run, file.Substring(Repo.Out("WFPCJ").Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            File.Delete(Path.Combine(run, "JaldaVia.exe"));
            File.Copy(Path.Combine(Repo.Bin, "ShopToolsDriver.exe"), Path.Combine(run, "ShopToolsDriver.exe"));
            // Each argument is wrapped in double quotes so values with spaces stay whole. The
            // order is fixed: job, server host:port, platform URL, user, password, database file,
            // output file, then the job's own values.
            string args = string.Join(" ", new[] { job, "127.0.0.1:" + port, "http://127.0.0.1:" + platformPort, user, password,
                Path.Combine(data, "wfpserver.db"), output }.Concat(values).Select(v => "\"" + v + "\""));
            // The driver must exit with code 0, or the test fails before any output is read.
            Assert.Equal(0, Repo.RunMono(Path.Combine(run, "ShopToolsDriver.exe"), args, 300000));
            Dictionary<string, string> seen = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(output))
            {
                // Splits at the first '=', so a value may itself contain '='. A repeated name is
                // joined with " || ", e.g. lines x=a and x=b give "a || b".
                int eq = line.IndexOf('=');
                string name = line.Substring(0, eq);
                seen[name] = seen.ContainsKey(name) ? seen[name] + " || " + line.Substring(eq + 1) : line.Substring(eq + 1);
            }
            // An error line from the driver fails the test, with its text as the message.
            Assert.False(seen.ContainsKey("error"), seen.ContainsKey("error") ? seen["error"] : "");
            // A login entry must be present (a missing key throws) and empty, which means the
            // login succeeded.
            Assert.Equal("", seen["login"]);
            return seen;
        }

        [Fact]
        public void T1_LooksUpAndImportsAnOrderWorksTheItemsAndKeepsItsLayout()
        {
            // S002 and the trade number are for the lookup and import. S001 and the three outer
            // ids are for the stock check.
            var seen = Run("T1", "edb_sync", "sync123", "S002", "T20261201002", "S001", "P001-W", "P001-B", "P002");

            Assert.Equal("T20261201002:买家已付款,等待卖家发货", seen["trades"]);
            // T1 leaves the transit row at 状态 0. T4 asserts 1 after importing into the business
            // tables.
            Assert.Equal(0L, Sql("SELECT 状态 FROM 接口_订单中转 WHERE 店铺编号 = 'S002' AND 订单编号 = 'T20261201002'"));
            // The stock check: the shop's SKUs and items against the software's stock.
            Assert.Equal("P001-W:数量可更新;P001-B:已经出售完！尚未下架;P002:已经下架！尚未出售完", seen["goods"]);
            Assert.Equal(15L, Sql("SELECT 库存数量 FROM 接口_网店产品 WHERE 店铺编号 = 'S001' AND 条形码 = 'P001-W'"));
            // P001-W's stock pushed, P001-B delisted (no stock), P002 listed; each step logged.
            Assert.Equal(7, (int)Record("sku", "outer_id", "P001-W").Element("quantity"));
            Assert.Equal(0, (int)Record("sku", "outer_id", "P001-B").Element("quantity"));
            Assert.Equal("onsale", (string)Record("item", "num_iid", "520000002").Element("approve_status"));
            Assert.Equal(45, (int)Record("item", "num_iid", "520000002").Element("num"));
            // Three rows, one per step on P001-W, P001-B and P002, each ending with the user in
            // parentheses.
            Assert.Equal(3L, Sql("SELECT COUNT(*) FROM 接口_下载记录 WHERE 店铺编号 = 'S001' AND 类型 = '上下架' AND 内容 LIKE '%(edb_sync)'"));
            // The layout the driver records before and after reopening must be identical.
            Assert.Equal(seen["layout"], seen["layout.reopened"]);
        }

        [Fact]
        public void T2_TimedSyncDownloadsTheShopsOrdersAndRenewsTheJdToken()
        {
            var seen = Run("T2", "edb_sync", "sync123", "S001", "1", "S009", "jd_seller", "jd-pass");

            Assert.Contains("本次同步完成", seen["sync"]);
            // The trade the constructor moved to an hour ago is the one the timed sync picks up,
            // filed under S001.
            Assert.Equal("S001", Sql("SELECT 店铺编号 FROM 接口_订单中转 WHERE 订单编号 = 'T20261201003'"));
            // ORDER BY ID DESC makes the single scalar the newest log row for this shop and
            // function.
            Assert.Equal("成功", Sql("SELECT 是否成功 FROM 接口_执行日志 WHERE 店铺编号 = 'S001' AND 功能 = '同步订单' ORDER BY ID DESC"));
            // JD's expired token was renewed through the token service before its sync started.
            lock (store.Sync)
                Assert.Equal((string)store.Root.Elements("shop").First(s => (string)s.Attribute("platform") == "jd").Attribute("token"), Sql("SELECT key3 FROM 店铺 WHERE 店铺编号 = 'S009'"));
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), (string)Sql("SELECT key6 FROM 店铺 WHERE 店铺编号 = 'S009'"));
            // The JD sync itself still ends with this message; the test needs only the token
            // renewal that came first.
            Assert.Contains("平台服务端配置错误", seen["jd.sync"]);
        }

        [Fact]
        public void T3_ShipsTheShopsOrdersUntilTheShopIsUnchecked()
        {
            var seen = Run("T3", "edb_sync", "sync123", "S001");

            Assert.Equal("已发货", Sql("SELECT 订单状态 FROM 订单 WHERE 订单编号 = 'T20261201001'"));
            Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", (string)Record("trade", "tid", "T20261201001").Element("status"));
            Assert.Equal(0L, Sql("SELECT deliveryresult FROM 接口_发货日志 WHERE sysid = 'T20261201001'"));
            Assert.Equal("False", seen["running"]);
            Assert.Contains("停止执行", seen["shipping"]);
            // The passes are counted, then counted again a second later. An equal count shows the
            // loop logged no further pass after the shop was unchecked.
            object passes = Sql("SELECT COUNT(*) FROM 接口_执行日志 WHERE 店铺编号 = 'S001' AND 功能 = '批量发货'");
            Thread.Sleep(1000);
            Assert.Equal(passes, Sql("SELECT COUNT(*) FROM 接口_执行日志 WHERE 店铺编号 = 'S001' AND 功能 = '批量发货'"));
        }

        [Fact]
        public void T4_LooksUpAnOrderAndImportsItIntoTheBusinessTables()
        {
            var seen = Run("T4", "edb_sync", "sync123", "S001", "T20261201003", "演示淘宝店二");

            Assert.Equal("T20261201003:买家已付款,等待卖家发货", seen["trades"]);
            // 状态 1 marks the transit row as imported, with the order and its lines now in 订单 and
            // 订单明细.
            Assert.Equal(1L, Sql("SELECT 状态 FROM 接口_订单中转 WHERE 订单编号 = 'T20261201003'"));
            Assert.Equal("S001", Sql("SELECT 店铺编号 FROM 订单 WHERE 订单编号 = 'T20261201003'"));
            Assert.True(Convert.ToInt64(Sql("SELECT COUNT(*) FROM 订单明细 WHERE 订单编号 = 'T20261201003'")) > 0);
            Assert.Equal("[淘宝]演示淘宝店二", seen["shop"]);
        }

        [Fact]
        public void T4_LooksUpADistributionShopsOrderByItsNumberAndImportsIt()
        {
            var seen = Run("T4", "edb_sync", "sync123", "S003", "FX20261201006", "演示分销店");

            Assert.Equal("FX20261201006:买家已付款,等待卖家发货", seen["trades"]);
            Assert.Equal("FX20261201006:保温杯", seen["lines"]);
            // Imported as 已付款, the state 批量发货 ships.
            Assert.Equal("S003:已付款", Sql("SELECT 店铺编号 || ':' || 订单状态 FROM 订单 WHERE 订单编号 = 'FX20261201006'"));
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM 订单明细 WHERE 订单编号 = 'FX20261201006'"));
        }

        /// <summary>
        /// Call finds a public static method by name in the tools assembly and invokes it with no
        /// target. An overloaded name makes GetMethod throw.
        /// </summary>
        static readonly Assembly tools = typeof(MainFrame).Assembly;

        static object Call(string type, string method, params object[] args)
        {
            return tools.GetType(type).GetMethod(method).Invoke(null, args);
        }

        /// <summary>Calls a form's handler, saying OK to the message boxes it shows.</summary>
        static object Answering(object form, string method, params object[] args)
        {
            // A Windows Forms timer ticks on this thread's message loop, so it only fires while
            // the invoked handler pumps messages, as a modal message box does. Each tick clicks
            // the first button of every open MessageBoxForm.
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    f.Controls.OfType<Button>().First().PerformClick();
            };
            answer.Start();
            // The handler is a non-public instance method. The timer is disposed in finally so it
            // never answers boxes after the call returns.
            try { return form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args); }
            finally { answer.Dispose(); }
        }

        static T Field<T>(object o, string name)
        {
            // Reads a non-public instance field by name and casts it to T. A missing field gives a
            // null FieldInfo and throws.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void OrderSyncNeedsTheRightAndAnEdbLogIn()
        {
            // Each entry is user, password, and the expected comma-joined names of the shop nodes
            // under the first root node. The list is empty for users without the sync right.
            foreach (var user in new[] { new[] { "edb_sync", "sync123", "S001,S002,S003,S009" }, new[] { "edb_clerk", "clerk123", "" }, new[] { "admin", "admin123", "" } })
            {
                // Login returns an empty string on success, and GetOrder reads the shops of that
                // session.
                Assert.Equal("", frmLogin.Login("127.0.0.1:" + port, "demo", user[0], user[1]));
                using (GetOrder form = new GetOrder(new bririTra.DAL.ClientTrade().GetShopInfo()))
                {
                    TreeView shops = Field<TreeView>(form, "ShopInfo_TV");
                    Assert.Equal(user[2], shops.Nodes.Count == 0 ? "" : string.Join(",", shops.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Name)));
                    Assert.Equal(user[2] == "" ? "您没有 订单同步员 权限，不能执行同步订单操作！" : "", Field<ToolStripLabel>(form, "tool3_lb_ShowMsg").Text);
                }
            }
        }

        [Fact]
        public void ShopKeysAreReadFromTheShopCodeAndTheFirstTwoAreRequired()
        {
            // Fields are pipe-separated in the order Code, Name, Platform, Key1-Key4, DllName,
            // Status, Key5, Key6.
            ShopInfo full = (ShopInfo)Call("bririTra.BLL.BaseClass", "ShopInfoParse", "S001|演示淘宝店|淘宝|k1|k2|k3|k4|ElraTec.dll|WAIT_SELLER_SEND_GOODS|k5|k6");
            Assert.Equal(new[] { "S001", "演示淘宝店", "淘宝", "k1", "k2", "k3", "k4", "ElraTec.dll", "WAIT_SELLER_SEND_GOODS", "k5", "k6" },
                new[] { full.Code, full.Name, full.Platform, full.Key1, full.Key2, full.Key3, full.Key4, full.DllName, full.Status, full.Key5, full.Key6 });
            // Key2 is empty and Key5/Key6 are absent: the parse still fills DllName, and leaves
            // Key6 null.
            ShopInfo noKey56 = (ShopInfo)Call("bririTra.BLL.BaseClass", "ShopInfoParse", "S001|演示淘宝店|淘宝|k1||k3|k4|ElraTec.dll|");
            Assert.Equal("ElraTec.dll", noKey56.DllName);
            Assert.Null(noKey56.Key6);
            // With only six fields, even Name stays null, so a string this short yields no filled
            // fields.
            Assert.Null(((ShopInfo)Call("bririTra.BLL.BaseClass", "ShopInfoParse", "S001|演示淘宝店|淘宝|k1|k2|k3")).Name);

            using (MainFrame form = new MainFrame())
            {
                // Answering is needed because the check shows a message box when it rejects; here
                // Key2 is empty and the result is false.
                Assert.Equal(false, Answering(form, "CheckRightShopInfo", noKey56));
                Assert.Equal(true, Answering(form, "CheckRightShopInfo", full));
            }
        }

        [Fact]
        public void OrderStatesAreShownInWordsPerPlatform()
        {
            Assert.Equal("买家已付款,等待卖家发货", TradeState.ConvertState("DS_WAIT_SELLER_DELIVERY", "拍拍"));
            Assert.Equal("卖家已发货,等待买家确认收货", TradeState.ConvertState("WAIT_BUYER_CONFIRM_GOODS", "淘宝分销"));
            // A code with no entry for the given platform comes back unchanged.
            Assert.Equal("DS_WAIT_SELLER_DELIVERY", TradeState.ConvertState("DS_WAIT_SELLER_DELIVERY", "淘宝"));
            DataTable trades = new DataTable();
            trades.Columns.Add("订单状态");
            trades.Rows.Add("TRADE_FINISHED");
            trades.Rows.Add("已付款");
            // ConvertDTState rewrites the named column in place. A value already in words, like
            // 已付款, passes through.
            Assert.Equal(new object[] { "交易成功", "已付款" }, TradeState.ConvertDTState(trades, "订单状态", "淘宝").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void ShippingLoopRunsWhileItsShopIsCheckedAndStopsWhenUnchecked()
        {
            Assert.Equal("", frmLogin.Login("127.0.0.1:" + port, "demo", "edb_sync", "sync123"));
            Type op = tools.GetType("bririTra.BLL.OPDelivery");
            DataRow shop = (DataRow)Call("bririTra.BLL.BaseClass", "GetSysDr");
            shop["主帐号"] = "demo";
            shop["店铺编号"] = "S001";
            shop["平台类型"] = "淘宝";
            shop["同步间隔"] = "0";
            // SetShopListDic marks S001 as checked, which keeps Execute looping. Setting it false
            // later is what lets the thread end.
            Call("bririTra.BLL.OPDelivery", "SetShopListDic", "S001", true);
            object[] args = { shop, typeof(TestDelivery).GetMethod("DeliveryTrade"), "批量发货", new Dictionary<string, string>(),
                new DortaRo.Common.threadList(), new TestDelivery(), typeof(TestDelivery), false };
            // Execute is chosen by name and eight parameters among its overloads. Activator's true
            // allows a non-public constructor.
            Thread loop = new Thread(() => op.GetMethods().First(m => m.Name == "Execute" && m.GetParameters().Length == 8).Invoke(Activator.CreateInstance(op, true), args));
            loop.Start();

            Func<long> passes = () => Convert.ToInt64(Sql("SELECT COUNT(*) FROM 接口_执行日志 WHERE 店铺编号 = 'S001' AND 功能 = '批量发货'"));
            // With 同步间隔 "0", passes follow one another. The wait is up to 300 × 100 ms = 30 s for
            // three passes.
            for (int i = 0; i < 300 && passes() < 3; i++) Thread.Sleep(100);
            Assert.True(loop.IsAlive);
            Assert.Equal("已发货", Sql("SELECT 订单状态 FROM 订单 WHERE 订单编号 = 'T20261201001'"));
            Call("bririTra.BLL.OPDelivery", "SetShopListDic", "S001", false);
            // After unchecking, the loop must finish within 30000 ms.
            Assert.True(loop.Join(30000));
        }
    }
}
