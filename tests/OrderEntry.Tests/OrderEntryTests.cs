using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using midetor;
using PelnoTix;
using PelnoTix.UserControls;
using PelnoTix.View;
using TALVENO.Localhost.DAL;
using TALVENO.MODEL;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// O1–O8: 006 order entry opened from the main program's 录入订单 menu after the log-in, driven
    /// through the form's own handlers against the data-server stand-in's seed (customers, products,
    /// carriers' freight rules).
    /// </summary>
    [Collection("session")]
    public class OrderEntryTests : IDisposable
    {
        readonly string data = Repo.TempDir();
        readonly WFPServer.DataServer server;
        readonly int port = Repo.FreePort();
        readonly string loginUser = TALVENO.Helper.ZendazoPublic.loginuser;
        readonly string settings = TALVENO.Helper.XMLHelper.xmlPath;
        readonly Dialogs dialogs = new Dialogs();
        frmMain main;
        OrderEntryMainForm form;

        static OrderEntryTests()
        {
            SQLiteBinding.Redirect();
        }

        public OrderEntryTests()
        {
            server = new WFPServer.DataServer(data);
            server.Start(port);
            // The settings file (beside the working folder when the program runs) of this test's own.
            TALVENO.Helper.XMLHelper.xmlPath = Path.Combine(data, "LRDDSettings.xml");
        }

        public void Dispose()
        {
            dialogs.Dispose();
            if (main != null) main.Close();
            server.Stop();
            WindowsFormsSynchronizationContext.AutoInstall = true;
            TALVENO.Helper.ZendazoPublic.loginuser = loginUser;
            TALVENO.Helper.XMLHelper.xmlPath = settings;
        }

        /// <summary>Logs in and opens 录入订单 from the menu (its first sync when the local database is small).</summary>
        void Open(string user, string password, bool firstSync = false)
        {
            Assert.Equal("", frmLogin.Login("127.0.0.1:" + port, "demo", user, password));
            TALVENO.Helper.ZendazoPublic.loginuser = user;
            if (firstSync && File.Exists(SQLiteDBHelpLocalhostDAL.DbFile)) File.Delete(SQLiteDBHelpLocalhostDAL.DbFile);
            // As on the program's UI thread: the loading dialogs' sync posts its end to this thread.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new TestThreadContext());
            main = new frmMain();
            main.Show();
            main.menuModules.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "录入订单").PerformClick();
            form = (OrderEntryMainForm)main.MdiChildren.Single();
            Application.DoEvents();
        }

        T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        WFPUSER_T0404Model Order { get { return Field<WFPUSER_T0404Model>(form, "modelt0404"); } }
        OrderEntryShoppingCartUserControl Cart { get { return Field<OrderEntryShoppingCartUserControl>(form, "gvShoppingCar"); } }
        OrderEntryConsigneeUserControl Consignee { get { return Field<OrderEntryConsigneeUserControl>(form, "usBuyerInfo"); } }

        DataTable Server(string sql)
        {
            return ServerDb.Table(data, sql);
        }

        /// <summary>Picks a customer in the keyword look-up, as choosing its row does.</summary>
        void ChooseCustomer(string code)
        {
            Call(Consignee, "Txt_shrgjz_EditDataLookup");
            TALVENO.Controls.C_GridLookUpEdit keyWord = Field<TALVENO.Controls.C_GridLookUpEdit>(Consignee, "txtKeyWord");
            keyWord.SelectRow = Field<DataTable>(Consignee, "model113").Select("客户编码='" + code + "'").Single();
            Call(Consignee, "Txt_shrgjz_EditValueChanging", keyWord, null);
        }

        void AddProduct(string code, int quantity)
        {
            Cart.txtKeyWord.Text = code;
            Cart.SearchProduct();
            Cart.gvProduct.FocusedRowHandle = 0;
            Cart.txtQuantity.Text = quantity.ToString();
            Cart.AddFocusedProduct();
        }

        /// <summary>Types into a box of the detail panel (its KeyUp handler, shared by the two price boxes).</summary>
        void KeyUp(string box, string text)
        {
            Field<TextBox>(form, box).Text = text;
            Call(form, (box == "Txt_gwcdpyh" ? "Txt_gwcdpzk" : box) + "_KeyUp", null, new KeyEventArgs(Keys.D0));
        }

        [Fact]
        public void ClerkEntersAnOrderForASeededCustomerWithTwoProductsADiscountAndFreight()
        {
            Open("zendazo_b01", "b123", true);
            // O1: the first sync filled the local database; O2: the buyer is the clerk, the warehouse
            // his; the order has the server's number.
            Assert.True(new FileInfo(SQLiteDBHelpLocalhostDAL.DbFile).Length > 200000);
            Assert.StartsWith("PS", Order.AC0018);
            Assert.Equal("CK01", Order.AC0016);
            Assert.True(Cart.Enabled);

            // O4: the customer K001 (grade VIP) and the carrier YTO.
            ChooseCustomer("K001");
            Assert.Equal("陈会员", Order.AC0020);
            Assert.Equal("13900000001", Order.EC0514);
            Field<ComboBox>(Consignee, "Txt_shrpswl").SelectedValue = "YTO";
            Assert.Equal("YTO", Order.AD0006);
            Assert.Equal("S001", Order.AD0527);

            // O6: two products at the customer's grade price; YTO's first kilogram is 8.
            AddProduct("P001", 1);
            AddProduct("P002", 1);
            Assert.Equal(50m, Order.T0408["P001"].TM0030);
            Assert.Equal(120m, Order.T0408["P002"].TM0030);
            Assert.Equal(8m, Order.AM0029);
            // Two of P002: 1.5 kg, one more started kilogram at 3.
            KeyUp("txtNum", "2");
            Assert.Equal(2, Order.T0408["P002"].EI0734);
            Assert.Equal(11m, Order.AM0029);

            // O5: 9折 on P002, then 9.5折 on the whole order.
            KeyUp("Txt_gwcdpzk", "9");
            Assert.Equal(12m, Order.T0408["P002"].AM0100);
            KeyUp("txtAllDiscount", "9.5");
            Assert.Equal(252.7m, Order.AM0030);
            Assert.Equal(263.7m, Order.AM0060);

            // O7: generated; the stand-in holds it and the form starts the next order.
            string number = Order.AC0018;
            dialogs.Generate = true;
            Call(form, "btnCreateOrder_Click", null, EventArgs.Empty);
            Assert.Contains("生成订单成功，订单号：" + number, dialogs.Seen);
            DataRow held = Server("select * from 订单 where 订单编号='" + number + "'").Rows[0];
            Assert.Equal("K001", held["客户编码"]);
            Assert.Equal("YTO", held["快递公司编号"]);
            Assert.Equal(263.7, Convert.ToDouble(held["金额"]), 2);
            Assert.Equal(11.0, Convert.ToDouble(held["运费"]), 2);
            Assert.Equal(37.3, Convert.ToDouble(held["优惠金额"]), 2);
            Assert.Equal(2, Server("select * from 订单明细 where 订单编号='" + number + "'").Rows.Count);
            Assert.Empty(Order.T0408.Cast<object>());
            Assert.NotEqual(number, Order.AC0018);
            Assert.Equal(0L, new SQLiteDBHelpLocalhostDAL().ExecuteDataTable("select count(*) from wfpuser_t0404").Rows[0][0]);
        }

        [Fact]
        public void PriceChangeOnlyForAdminAndStaffAndDistributorsFreightIsLocked()
        {
            Open("zendazo_c01", "c123");
            Assert.False(Field<CheckBox>(form, "ckbDiscount").Enabled);
            Assert.False(Field<TextBox>(form, "txtAllDiscount").Enabled);
            Assert.True(Field<DevExpress.XtraEditors.TextEdit>(form, "Txt_msgyf").Properties.ReadOnly);
            // A distributor confirms with its prepaid password (seed 8888).
            ChooseCustomer("K002");
            Field<ComboBox>(Consignee, "Txt_shrpswl").SelectedValue = "SF";
            AddProduct("P001", 1);
            OrderEntryOrderToGenerateAidForm generate = new OrderEntryOrderToGenerateAidForm(Order, true);
            Assert.True(generate.NeedsPassword);
            Assert.Equal("预付款密码错误。", generate.GenerateOrder("1111"));
            Assert.Equal(0, Server("select * from 订单 where 订单编号='" + Order.AC0018 + "'").Rows.Count);
            main.Close();

            Open("zendazo_b01", "b123");
            Assert.True(Field<CheckBox>(form, "ckbDiscount").Enabled);
            Assert.True(Field<TextBox>(form, "txtAllDiscount").Enabled);
            Assert.False(Field<DevExpress.XtraEditors.TextEdit>(form, "Txt_msgyf").Properties.ReadOnly);
            Assert.False(new OrderEntryOrderToGenerateAidForm(Order, true).NeedsPassword);
        }

        [Fact]
        public void ConsigneeFieldsAreRequiredAndALandlineAlone()
        {
            Open("zendazo_b01", "b123");
            Call(form, "btnCreateOrder_Click", null, EventArgs.Empty);
            AddProduct("P003", 1);
            Call(form, "btnCreateOrder_Click", null, EventArgs.Empty);
            // Paste-parse: 收货人，手机，电话，地址，邮编 (full-width commas).
            Field<DevExpress.XtraEditors.TextEdit>(Consignee, "Txt_shrsjfx").Text = "张三，，021-12345678，上海路1号，200000";
            Call(Consignee, "simpleButton2_Click", null, EventArgs.Empty);
            Assert.Equal("张三", Order.AC0020);
            Assert.Equal("021-12345678", Order.EC0141);
            Call(form, "btnCreateOrder_Click", null, EventArgs.Empty);
            Field<ComboBox>(Consignee, "Txt_shrpswl").SelectedValue = "SF";
            // A landline alone is enough: the order goes on to generation.
            Call(form, "btnCreateOrder_Click", null, EventArgs.Empty);
            Field<DevExpress.XtraEditors.TextEdit>(Consignee, "Txt_shrsj").Text = "12345";
            Call(form, "btnCreateOrder_Click", null, EventArgs.Empty);
            Field<DevExpress.XtraEditors.TextEdit>(Consignee, "Txt_shrsj").Text = "";
            Field<DevExpress.XtraEditors.TextEdit>(Consignee, "Txt_shrdh").Text = "12";
            Call(form, "btnCreateOrder_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "购物车不允许为空", "收货人信息不能为空", "收货人派送物流不能为空，生成订单失败！", "生成订单",
                "收货人手机格式不正确。", "收货人电话（座机）格式不正确。" }, dialogs.Seen);
        }

        [Fact]
        public void DiscountsTakeOnlyDigitsAndSpreadOverTheOrder()
        {
            Open("zendazo_a01", "a123");
            foreach (char c in "-a")
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                Call(form, "Txt_gwcdpzk_KeyPress", null, e);
                Assert.True(e.Handled);
            }
            KeyPressEventArgs digit = new KeyPressEventArgs('8');
            Call(form, "txtAllDiscount_KeyPress", null, digit);
            Assert.False(digit.Handled);
            AddProduct("P001", 1);
            AddProduct("P002", 1);
            // The box being typed in keeps what is typed ("9." on the way to 9.5, or a point first).
            KeyUp("Txt_gwcdpzk", "9.");
            Assert.Equal("9.", Field<TextBox>(form, "Txt_gwcdpzk").Text);
            KeyUp("Txt_gwcdpzk", ".");
            KeyUp("txtAllDiscount", ".");
            Assert.Equal(".", Field<TextBox>(form, "txtAllDiscount").Text);
            // Without 折扣改价 the box is the line's new price.
            Field<CheckBox>(form, "ckbDiscount").Checked = false;
            KeyUp("Txt_gwcdpyh", "1o");
            KeyUp("Txt_gwcdpyh", "100");
            Assert.Equal(39m, Order.T0408["P002"].AM0100);
            // The whole order at 8折: the 31.8 taken off 159 is spread by each line's amount.
            KeyUp("txtAllDiscount", "8");
            Assert.Equal(11.8m, Order.T0408["P001"].TM0037);
            Assert.Equal(20m, Order.T0408["P002"].TM0037);
            Assert.Equal(127.2m, Order.AM0030);
        }

        [Fact]
        public void ProductListsTurnTheirPagesAndLeaveOutBrandsTheBuyerMayNotSell()
        {
            Open("zendazo_a01", "a123");
            WFPUSER_T0304LocalhostDAL products = new WFPUSER_T0304LocalhostDAL(Order);
            products.SelectProductRowCount("", "全部");
            Assert.NotEqual(products.SelectAdminiProductInfo(1, 1, true).Rows[0]["产品明细编号"], products.SelectAdminiProductInfo(1, 2, true).Rows[0]["产品明细编号"]);
            Assert.NotEqual(products.SelectDistributorProductInfo(1, 1, true).Rows[0]["产品明细编号"], products.SelectDistributorProductInfo(1, 2, true).Rows[0]["产品明细编号"]);

            // Two suits, one of a brand the buyer's distributor may not sell: the suit list leaves it out.
            products.ExecuteNonQuery("insert into WFPUSER_T0301 (TI0106, EC0104, ad0521, AD0520, TD0502, objid, rowver) values ('S1', '套装甲', 'C01', '1', '演示', -1, -1), ('S2', '套装乙', 'C01', '1', '其他', -2, -2)");
            products.ExecuteNonQuery("insert into WFPUSER_T0107 (AD0506, ec0139, objid, rowver) values ('演示', 'FX001', 1, 1)");
            Order.EC0139 = "zendazo_c01";
            products.SelectSuitRowCount("", "全部");
            Assert.Equal(new[] { "套装乙" }, products.SelectSuitInfo(500, 1, true).Rows.Cast<DataRow>().Select(r => r["产品品名"].ToString()));
        }

        [Fact]
        public void InvoiceSettingsAndInitialisedData()
        {
            Open("zendazo_b01", "b123");
            // O4 invoice: 确定 makes the order invoiced, closing without it does not.
            OrderEntryInvoiceSettingAidForm invoice = new OrderEntryInvoiceSettingAidForm(Order);
            invoice.Show();
            invoice.txtTitle.Text = "演示公司";
            invoice.Save();
            Assert.True(Order.AB0003);
            Assert.Equal("PT", Order.ED1011);
            Assert.Equal("演示公司", Order.TC0262);
            invoice = new OrderEntryInvoiceSettingAidForm(Order);
            invoice.Show();
            invoice.Close();
            Assert.False(Order.AB0003);

            // O8 更新设置: kept in the settings file and set for this run.
            UpdateSettingsAidForm settings = new UpdateSettingsAidForm();
            settings.chkAutoUpdate.Checked = false;
            settings.txtInterval.Text = "0";
            Assert.Equal("请输入正确的更新间隔。", settings.Save());
            settings.txtInterval.Text = "3";
            Assert.Equal("", settings.Save());
            Assert.False(Config.isAutoUpdate);
            Assert.Equal(3, Config.AutoUpdateNum);
            Assert.Equal("3", new TALVENO.Helper.XMLHelper().G_GetXml(TALVENO.Helper.XMLHelper.xmlPath, "更新配置", "自动产品间隔", "10"));

            // O8 初始化数据: a carrier the server got since copies into the local database.
            Server("insert into POS_快递公司 values (3, 3, 'ZTO', '中通快递')");
            UpdateDataAidForm update = new UpdateDataAidForm();
            update.lstData.SetItemChecked(update.lstData.Items.IndexOf("物流公司"), true);
            update.Shown += delegate { update.Start(); };
            update.ShowDialog();
            Assert.Equal(3, new SQLiteDBHelpLocalhostDAL().ExecuteDataTable("select * from WFPCODE_TD0006").Rows.Count);
        }

        /// <summary>Answers the modal windows: message boxes (OK), the generate dialog (confirmed or cancelled).</summary>
        class Dialogs : IDisposable
        {
            public readonly List<string> Seen = new List<string>();
            public bool Generate;
            readonly Timer timer = new Timer { Interval = 50 };
            readonly HashSet<Form> answered = new HashSet<Form>();

            public Dialogs()
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!f.Modal || !f.Visible || !answered.Add(f)) continue;
                        OrderEntryOrderToGenerateAidForm generate = f as OrderEntryOrderToGenerateAidForm;
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (generate != null)
                        {
                            Seen.Add(generate.Text);
                            // Clicked after this tick: the click opens a message box of its own.
                            generate.BeginInvoke(new MethodInvoker(delegate { if (Generate) generate.btnOK.PerformClick(); else generate.Close(); }));
                        }
                        else if (text != null)
                        {
                            Seen.Add((string)text.GetValue(f));
                            f.DialogResult = DialogResult.OK;
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }
    }
}
