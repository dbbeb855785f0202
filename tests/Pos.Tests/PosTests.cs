using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TALVENO.Localhost.DAL;
using TALVENO.MODEL;
using TALVENO.Server.BLL;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// B1–B4, P1–P4, P6 reprint, P9 and K1–K3 against the data-server stand-in after the main program's log-in: a
    /// cashier's till syncs the local database and sells two products to a customer at its grade
    /// price by prepaid balance; the payment's balance, password and role rules; the till's
    /// warehouse and local order numbers; a local table rebuilt; a packer records an order's weight.
    /// </summary>
    [Collection("session")]
    public class PosTests : IDisposable
    {
        readonly string data = Repo.TempDir();
        readonly WFPServer.DataServer server;
        readonly string loginUser = TALVENO.Helper.ZendazoPublic.loginuser;

        static PosTests()
        {
            SQLiteBinding.Redirect();
        }

        public PosTests()
        {
            server = new WFPServer.DataServer(data);
            int port = Repo.FreePort();
            server.Start(port);
            Assert.Equal("", midetor.frmLogin.Login("127.0.0.1:" + port, "demo", "zendazo_b01", "b123"));
            TALVENO.Helper.ZendazoPublic.loginuser = "zendazo_b01";
            if (File.Exists(SQLiteDBHelpLocalhostDAL.DbFile)) File.Delete(SQLiteDBHelpLocalhostDAL.DbFile);
        }

        public void Dispose()
        {
            server.Stop();
            TALVENO.Helper.ZendazoPublic.loginuser = loginUser;
        }

        DataTable Server(string sql)
        {
            return ServerDb.Table(data, sql);
        }

        static void Sync()
        {
            SynchronizationDataServerBLL sync = new SynchronizationDataServerBLL();
            sync.Synchronizationdata.Add(SynchronizationDataServerBLL.SynchronizationData.OrderPeople);
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            sync.execution(operation);
            operation.OperationCompleted();
            Assert.Equal("", sync.err);
        }

        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
        }

        static void Call(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// Runs an action that opens modal windows: each message box is answered (OK unless told; its text kept),
        /// each other window shown is handed to act, on the test's thread.
        /// </summary>
        static List<string> Modal(Action run, Action<Form> act, DialogResult answer = DialogResult.OK)
        {
            List<string> messages = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            bool busy = false;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                if (busy) return;
                busy = true;
                Form window = null;
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible) continue;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(f));
                        f.DialogResult = answer;
                    }
                    else if (f.Modal && seen.Add(f))
                        window = f;
                }
                busy = false;
                // Outside the tick (a timer does not tick again inside its own handler): what the
                // window does may show message boxes of its own.
                if (window != null) window.BeginInvoke(new Action(() => act(window)));
            };
            timer.Start();
            // As on the program's UI thread: the loading dialog's sync posts its end to the window.
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new TestThreadContext());
            try { run(); }
            finally
            {
                timer.Dispose();
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
            return messages;
        }

        [Fact]
        public void CashierSellsTwoProductsToACustomerByPrepaidBalance()
        {
            DevExpress.XtraPrinting.PrintingSystem.PrintFolder = Path.Combine(data, "printer");
            // B1, P1: the till opens with the first sync (its loading dialog closes by itself) and a
            // new order number from the server.
            PelnoTix.PosOrder pos = null;
            Modal(() => pos = new PelnoTix.PosOrder(), f => { });
            SQLiteDBHelpLocalhostDAL local = new SQLiteDBHelpLocalhostDAL();
            Assert.Equal(Server("select count(*) from 产品").Rows[0][0], local.ExecuteDataTable("select count(*) from WFPUSER_T0304").Rows[0][0]);
            Assert.True(local.IsIndexExist("T0316TC0013"));
            pos.Show();
            // A price changed on the server reaches the local database by 更新数据源.
            Server("update 产品 set 单价 = 66 where 产品编号 = 'P001'");
            Modal(() => Call(pos, "simpleButton2_Click", pos, EventArgs.Empty), f => { });
            Assert.Equal("66", local.ExecuteDataTable("select AM0010 from WFPUSER_T0304 where TC0013 = 'P001'").Rows[0][0].ToString());
            DevExpress.XtraEditors.TextEdit keyWord = Field<DevExpress.XtraEditors.TextEdit>(pos, "txtKeyWord");

            // P2: the customer by code, then two products chosen by Enter in the search dialog at the customer's grade price.
            keyWord.Text = "K001";
            Call(pos, "txtKeyWord_KeyPress", keyWord, new KeyPressEventArgs('\r'));
            foreach (string code in new[] { "P001", "P002" })
            {
                keyWord.Text = code;
                Modal(() => Call(pos, "txtKeyWord_KeyPress", keyWord, new KeyPressEventArgs('\r')), f =>
                {
                    PelnoTix.SearchProduct search = (PelnoTix.SearchProduct)f;
                    for (int i = 0; i < search.gvProduct.RowCount; i++)
                        if (search.gvProduct.GetRowCellValue(i, "产品明细编号").ToString() == code) search.gvProduct.FocusedRowHandle = i;
                    search.gcProduct.Focus();
                    Message enter = Message.Create(search.gcProduct.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);   // WM_KEYDOWN
                    if (!search.gcProduct.PreProcessMessage(ref enter)) search.Close();
                });
            }
            WFPUSER_T0404Model order = Field<WFPUSER_T0404Model>(pos, "modelt0404");
            Assert.StartsWith("PS", order.AC0018);
            Assert.Equal(50m, order.T0408["P001"].AM0024);   // the VIP grade price, not 59
            Assert.Equal(170m, order.AM0060);

            // P4: the sale is held (kept locally with its item count, the cart emptied), then recalled.
            object cart = Field<object>(pos, "posShoppingCar1");
            Assert.StartsWith("挂单成功", Modal(() => Call(cart, "HandlOrder"), f => { }).Single());
            Assert.Empty(order.T0408);
            object items = null;
            Modal(() => Call(cart, "TakeOrder"), f =>
            {
                Call(f, "btnSearchT0404_Click", f, EventArgs.Empty);
                DevExpress.XtraGrid.Views.Grid.GridView held = Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gvT0404");
                items = held.GetRowCellValue(0, "产品总条数");
                Call(f, "gvT0404_RowCellClick", held, new DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0), 0, null));
                Call(f, "btnGetPay_Click", f, EventArgs.Empty);
            });
            Assert.Equal("2", items.ToString());
            Assert.Equal(170m, order.AM0060);

            // P3: paid by the customer's prepaid balance with its password; the receipt is printed.
            List<string> messages = Modal(() => Call(pos, "btnGetPay_Click", pos, EventArgs.Empty), f =>
            {
                ComboBox payWay = Field<ComboBox>(f, "ddlPayWay");
                payWay.Text = "预付款";
                Call(f, "ddlPayWay_SelectionChangeCommitted", payWay, EventArgs.Empty);
                Field<TextBox>(f, "txtPwd").Text = "123456";
                Call(f, "btnSure_Click", f, EventArgs.Empty);
            });
            Assert.Contains("付款成功", messages);
            string paid = Server("select 订单编号 from 订单 where 客户编码='K001' and 收银员='zendazo_b01'").Rows[0][0].ToString();
            Assert.Equal(330.0, Convert.ToDouble(Server("select 预付款余额 from 客户 where 客户编码='K001'").Rows[0][0]));
            Assert.Equal(170.0, Convert.ToDouble(Server("select sum(单价*数量) from 订单明细 where 订单编号='" + paid + "'").Rows[0][0]));
            Assert.Contains("牛仔裤", File.ReadAllText(Directory.GetFiles(Path.Combine(data, "printer"), "*", SearchOption.AllDirectories).Single()));
            // P6: 补打小票 prints the paid order's receipt again from the server's copy.
            Assert.Equal("", new PelnoTix.PrintOrder().Print(paid));
            Assert.Equal(2, Directory.GetFiles(Path.Combine(data, "printer"), "*", SearchOption.AllDirectories).Length);
            // Paid orders leave the local database.
            Assert.Equal(0, new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL().GetAC0018(paid).Rows.Count);
            pos.Close();
        }

        [Fact]
        public void PrepaidPaymentNeedsTheBalanceAndThePassword()
        {
            Sync();
            WFPUSER_T0404Model order = new WFPUSER_T0404Model { EC0151 = "K001", EC0139 = "zendazo_b01", AM0060 = 170m, AM0002 = "100" };
            PelnoTix.ZendazoPayCash pay = new PelnoTix.ZendazoPayCash(order);
            pay.Show();
            ComboBox payWay = Field<ComboBox>(pay, "ddlPayWay");
            TextBox password = Field<TextBox>(pay, "txtPwd");
            // A balance below the amount: prepaid is refused and cash chosen again.
            payWay.Text = "预付款";
            Assert.Contains("预付款余额不足，不能使用预付款支付！", Modal(() => Call(pay, "ddlPayWay_SelectionChangeCommitted", payWay, EventArgs.Empty), f => { }));
            Assert.Equal("现金", payWay.Text);

            // A cashier (zendazo_b) pays with the customer's password: a wrong one is refused.
            order.AM0002 = "500";
            payWay.Text = "预付款";
            Call(pay, "ddlPayWay_SelectionChangeCommitted", payWay, EventArgs.Empty);
            Assert.True(password.Visible);
            password.Text = "8888";
            Assert.Contains("密码错误", Modal(() => Call(pay, "txtPwd_KeyPress", password, new KeyPressEventArgs('\r')), f => { }));
            Assert.False(Field<Control>(pay, "btnSure").Enabled);
            password.Text = "123456";
            Call(pay, "txtPwd_KeyPress", password, new KeyPressEventArgs('\r'));
            Assert.Equal("500", Field<Control>(pay, "txtYfk").Text);

            // A distributor (zendazo_c) pays from its own balance with its own password.
            order.EC0139 = "zendazo_c01";
            password.Text = "8888";
            Call(pay, "txtPwd_KeyPress", password, new KeyPressEventArgs('\r'));
            Assert.True(Field<Control>(pay, "btnSure").Enabled);
            pay.Close();
        }

        [Fact]
        public void MixedPaymentCoveringTheTotalGivesNoChangeAndTextInAnAmountIsRefused()
        {
            WFPUSER_T0404Model order = new WFPUSER_T0404Model { EC0151 = "K001", EC0139 = "zendazo_b01", AM0060 = 20.3m };
            PelnoTix.ZendazoPayCash pay = new PelnoTix.ZendazoPayCash(order);
            pay.Show();
            // 0.4 by card and 19.9 in cash pay 20.3 exactly: the change is zero, not a tiny negative.
            Field<Control>(pay, "txtBankCard").Text = "0.4";
            Field<Control>(pay, "txtPayCash").Text = "19.9";
            Assert.Equal(0.0, double.Parse(Field<Control>(pay, "txtZL").Text));
            // A discount that is not a number is cleared and the payment waits for a new one.
            Field<Control>(pay, "txtDiscount").Text = "abc";
            Assert.Contains("请输入数字", Modal(() => Call(pay, "btnSure_Click", pay, EventArgs.Empty), f => { }));
            Assert.Equal("", Field<Control>(pay, "txtDiscount").Text);
            pay.Close();
        }

        [Fact]
        public void HeldOrdersOfTheDayAreFoundWhateverTheTimesInThePickers()
        {
            Sync();
            WFPUSER_T0404Model order = new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL().GetLatestT0404("zendazo_b01");
            order.EQ0722 = DateTime.Now;
            new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL(order).InsertT0404();
            PelnoTix.View.PosGetOrder recall = new PelnoTix.View.PosGetOrder(new WFPUSER_T0404Model());
            Field<DateTimePicker>(recall, "dateFrom").Value = DateTime.Today;
            Field<DateTimePicker>(recall, "dateTo").Value = DateTime.Today.AddSeconds(1);
            Call(recall, "btnSearchT0404_Click", recall, EventArgs.Empty);
            DevExpress.XtraGrid.Views.Grid.GridView held = Field<DevExpress.XtraGrid.Views.Grid.GridView>(recall, "gvT0404");
            Assert.Equal(1, held.RowCount);
            recall.Dispose();

            // Deleting the held order leaves the sale in progress as it is.
            WFPUSER_T0404Model sale = new WFPUSER_T0404Model { AC0018 = "PS-current" };
            sale.T0408.Add(new WFPUSER_T0408Model { TC0013 = "P001", EI0734 = 1 });
            recall = new PelnoTix.View.PosGetOrder(sale);
            Field<DateTimePicker>(recall, "dateFrom").Value = DateTime.Today;
            Call(recall, "btnSearchT0404_Click", recall, EventArgs.Empty);
            held = Field<DevExpress.XtraGrid.Views.Grid.GridView>(recall, "gvT0404");
            Call(recall, "gvT0404_RowCellClick", held, new DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0), 0, null));
            Assert.Contains("删除订单成功。", Modal(() => Call(recall, "btnDeleteOrder_Click", recall, EventArgs.Empty), f => { }));
            Assert.Equal(0, held.RowCount);
            Assert.Equal(1, sale.T0408.Count);
            recall.Dispose();
        }

        [Fact]
        public void TheTillClosesWhenItsWarehousesCannotBeRead()
        {
            // The operators' warehouses are missing on the server, so the till's sync brings none.
            Server("drop table POS_仓库操作员");
            PelnoTix.PosOrder pos = null;
            Assert.NotEmpty(Modal(() => pos = new PelnoTix.PosOrder(), f => { }));
            Exception failed = null;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => failed = e.Exception;
            Application.ThreadException += onError;
            pos.Show();
            Application.ThreadException -= onError;
            Assert.Null(failed);
            Assert.True(pos.IsDisposed);
        }

        [Fact]
        public void NoToThePublicTemplateDownloadsTheUsersOwn()
        {
            PelnoTix.ZENDAZOUserControl.PosShoppingCar cart = new PelnoTix.ZENDAZOUserControl.PosShoppingCar();
            Assert.Contains("下载【用户自定义】模板成功！", Modal(() => Call(cart, "DownLoad"), f => { }, DialogResult.No));
        }

        [Fact]
        public void TillsWarehouseFollowsTheRoleAndOrdersAreNumberedLocallyWithoutTheServer()
        {
            Sync();
            PelnoTix.Localhost.BLL.WFPUSER_T0401LocalhostBLL warehouses = new PelnoTix.Localhost.BLL.WFPUSER_T0401LocalhostBLL();
            Assert.Equal("CK01", warehouses.GetEdb_PanelInfoByLoginUser("zendazo_b01").Rows[0]["仓库编号"]);
            Assert.Equal(1, warehouses.GetEdb_PanelInfoByLoginUser("zendazo_a01").Rows.Count);
            // With the server gone the order number is made locally; the order is kept under it, renumbered.
            midetor.Server.WFPWS_DataSource.setServerUrl("127.0.0.1:" + Repo.FreePort(), 0);
            WFPUSER_T0404Model order = new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL().GetLatestT0404("zendazo_b01");
            Assert.StartsWith("loc" + DateTime.Now.ToString("yyMMdd"), order.AC0018);
            order.AC0016 = "CK01";
            PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL held = new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL(order);
            held.InsertT0404();
            Assert.Equal("", held.Err);
            Assert.Equal(1, held.GetAC0018(order.AC0018).Rows.Count);
        }

        [Fact]
        public void LiveRefreshBringsServerPrices()
        {
            Sync();
            // B2: a price changed on the server reaches the local database.
            Server("update 产品 set 单价 = 66 where 产品编号 = 'P001'");
            string err = "";
            new UpdatedinRealtime().Update(ref err);
            Assert.Equal("", err);
            Assert.Equal("66", new SQLiteDBHelpLocalhostDAL().ExecuteDataTable("select AM0010 from WFPUSER_T0304 where TC0013 = 'P001'").Rows[0][0].ToString());
            // P9: optimising the local database again (after the sync's) keeps its indexes.
            new TALVENO.Localhost.BLL.OperationLocalDataLocalhostBLL().OptimizationDb();
            Assert.True(new SQLiteDBHelpLocalhostDAL().IsIndexExist("indext0301_TD0502"));
        }

        [Fact]
        public void LocalTableIsRebuiltWhenItsColumnsChange()
        {
            TALVENO.Localhost.BLL.OperationLocalDataLocalhostBLL local = new TALVENO.Localhost.BLL.OperationLocalDataLocalhostBLL();
            DataTable t = new DataTable();
            t.Columns.Add("objid"); t.Columns.Add("rowver"); t.Columns.Add("名称");
            t.Rows.Add("1", "5", "甲");
            local.SetTable("TEST_T", t);
            local.SynchronousData("TEST_T", t, "objid");
            Assert.Equal("5", local.GetMaxRowver("TEST_T"));
            t.Columns.Add("新列");
            local.SetTable("TEST_T", t);
            Assert.Equal("0", local.GetMaxRowver("TEST_T"));
            Assert.Equal(4, new SQLiteDBHelpLocalhostDAL().ExecuteDataTable("select * from TEST_T").Columns.Count);
        }

        [Fact]
        public void PackerRecordsAnOrdersWeight()
        {
            PelnoTix.OrderWeightMainForm form = new PelnoTix.OrderWeightMainForm();
            form.LoadPackers();
            Assert.Contains("pack01", form.cbPacker.Items.Cast<object>().Select(o => o.ToString()));
            form.cbPacker.Text = "clerk";
            form.txtOrderNo.Text = "T20261202001";
            Assert.Equal("clerk 不是包装员", form.LoadOrder());
            form.cbPacker.Text = "pack01";
            Assert.Equal("", form.LoadOrder());
            form.txtPackaging.Text = "6970000000011";
            Assert.Equal("", form.ScanPackaging());
            form.txtWeight.Text = "1.25";
            Assert.Equal("", form.SaveWeight());
            Assert.Equal(1.25, Convert.ToDouble(Server("select 重量 from 订单 where 订单编号='T20261202001'").Rows[0][0]));
            Assert.Equal(1, PelnoTix.OrderWeightMainForm.PackagingInfoDt.Rows.Count);
            form.Dispose();
        }
    }
}
