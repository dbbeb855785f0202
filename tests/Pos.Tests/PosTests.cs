using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using TALVENO.Localhost.DAL;
using TALVENO.MODEL;
using TALVENO.Server.BLL;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// B1–B4, P3 and K2: a cashier's first sync fills the local database, an order with two products
    /// at the customer's grade price is kept locally and uploaded paid by prepaid balance, and a packer
    /// records an order's weight; against the data-server stand-in after the main program's log-in.
    /// </summary>
    [Collection("session")]
    public class PosTests : IDisposable
    {
        readonly string data = Repo.TempDir();
        readonly WFPServer.DataServer server;
        readonly string loginUser = TALVENO.Helper.ZendazoPublic.loginuser;

        static PosTests()
        {
            // What midetor.exe.config's binding redirect does for the program: the SQLite version the
            // sync checks for is the one shipped.
            AppDomain.CurrentDomain.AssemblyResolve += delegate (object s, ResolveEventArgs e)
            {
                return new AssemblyName(e.Name).Name == "System.Data.SQLite" ? typeof(SQLiteConnection).Assembly : null;
            };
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
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(data, "wfpserver.db")))
            {
                con.Open();
                DataTable t = new DataTable();
                using (SQLiteDataReader r = new SQLiteCommand(sql, con).ExecuteReader()) t.Load(r);
                return t;
            }
        }

        static void Sync()
        {
            SynchronizationDataServerBLL sync = new SynchronizationDataServerBLL();
            sync.Synchronizationdata.Add(SynchronizationDataServerBLL.SynchronizationData.OrderPeople);
            sync.execution(AsyncOperationManager.CreateOperation(null));
            Assert.Equal("", sync.err);
        }

        [Fact]
        public void CashierSyncsAndSellsTwoProductsByPrepaidBalance()
        {
            Sync();
            SQLiteDBHelpLocalhostDAL local = new SQLiteDBHelpLocalhostDAL();
            Assert.Equal(Server("select count(*) from 产品").Rows[0][0], local.ExecuteDataTable("select count(*) from WFPUSER_T0304").Rows[0][0]);
            Assert.Equal(2L, local.ExecuteDataTable("select count(*) from WFPUSER_C1103").Rows[0][0]);
            Assert.True(local.IsIndexExist("T0316TC0013"));

            // P1: a new order with the server's number; P2: the customer and two products.
            WFPUSER_T0404Model order = new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL().GetLatestT0404("zendazo_b01");
            Assert.StartsWith("PS", order.AC0018);
            DataTable customer = new PelnoTix.Localhost.BLL.WFPUSER_C1103LocalhostBLL().SelectCustomerInfoByCustmoerID("K001");
            order.EC0151 = "K001";
            order.TC0348 = customer.Rows[0]["客户等级编号"].ToString();
            order.AC0016 = "CK01";
            order.TC0114 = "zendazo_b01";
            foreach (string code in new[] { "P001", "P002" })
            {
                PelnoTix.SearchProduct search = new PelnoTix.SearchProduct(order, code);
                search.Search();
                search.ChooseProduct();
            }
            Assert.Equal(2, order.T0408.Count);
            Assert.Equal(50m, order.T0408["P001"].AM0024);   // the VIP grade price, not 59
            order.AM0060 = 170m;

            // B4 and P3: saved locally, then uploaded paid by the customer's prepaid balance.
            new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL(order).InsertT0404();
            new PelnoTix.Localhost.BLL.WFPUSER_T0408LocalhostBLL(order).InsertT0408();
            Assert.Equal(500.0, Convert.ToDouble(new PelnoTix.Server.BLL.WFPUSER_T0102ServerBLL().SelectCustomersBalance("K001", "123456").Tables[1].Rows[0]["AM0002"]));
            Assert.Equal(0, new PelnoTix.Server.BLL.WFPUSER_T0102ServerBLL().SelectCustomersBalance("K001", "bad").Tables[1].Rows.Count);
            DataSet upload = new DataSet();
            upload.Tables.Add(new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL().GetAC0018(order.AC0018));
            upload.Tables.Add(new PelnoTix.Localhost.BLL.WFPUSER_T0408LocalhostBLL().GetACT0408(order.AC0018));
            DataTable pay = upload.Tables.Add();
            pay.Columns.Add("订单编号"); pay.Columns.Add("支付方式"); pay.Columns.Add("金额");
            pay.Rows.Add(order.AC0018, "cash", "170");
            PelnoTix.Server.BLL.WFPUSER_T0404ServerBLL bll = new PelnoTix.Server.BLL.WFPUSER_T0404ServerBLL();
            DataSet reply = bll.GetPosUSR_T0906_13(upload);
            Assert.Equal("下单成功", reply.Tables[1].Rows[0]["提示"]);
            Assert.Equal(5, reply.Tables.Count);
            Assert.Equal(330.0, Convert.ToDouble(Server("select 预付款余额 from 客户 where 客户编码='K001'").Rows[0][0]));
            Assert.Equal(2L, Server("select count(*) from 订单明细 where 订单编号='" + order.AC0018 + "'").Rows[0][0]);
            // The same order again, or more than the balance, is refused.
            Assert.Equal("订单已存在", bll.GetPosUSR_T0906_13(upload).Tables[1].Rows[0]["提示"]);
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
