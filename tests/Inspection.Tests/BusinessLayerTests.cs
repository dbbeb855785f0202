using System;
using System.Data;
using System.IO;
using TALVENO.Server.BLL;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// B6: 007's server DAL base (DataConnectionServerDAL) sends a DAL's parameters, the session's
    /// user and an uploaded DataSet through 016's facade to the data-server stand-in, after the main
    /// program's log-in.
    /// </summary>
    [Collection("session")]
    public class BusinessLayerTests : IDisposable
    {
        readonly string data = Repo.TempDir();
        readonly WFPServer.DataServer server;

        public BusinessLayerTests()
        {
            Directory.CreateDirectory(Path.Combine(data, "worktables"));
            // Work tables of the test's own: echo what the DAL sends.
            File.WriteAllText(Path.Combine(data, "worktables", "WT_USR_T1008_02.sql"), "SELECT @开始日期 AS 开始, @结束日期 AS 结束, @WFPUSER AS 用户;");
            File.WriteAllText(Path.Combine(data, "worktables", "WT_USR_T0904_98.sql"), "SELECT count(*) AS 行数, sum(金额) AS 金额, @WFPUSER AS 用户 FROM 订单;");
            server = new WFPServer.DataServer(data);
            int port = Repo.FreePort();
            server.Start(port);
            Assert.Equal("", midetor.frmLogin.Login("127.0.0.1:" + port, "demo", "clerk", "clerk123"));
        }

        public void Dispose()
        {
            server.Stop();
        }

        [Fact]
        public void ServerDalSendsParametersUserAndUploadedData()
        {
            WFPUSER_T0404ServerBLL bll = new WFPUSER_T0404ServerBLL();
            DataSet ds = bll.SelectInspectionOrder("2026-12-01", "2026-12-02");
            Assert.Equal("", bll.Err);
            Assert.Equal("2026-12-01", ds.Tables[1].Rows[0]["开始"]);
            Assert.Equal("2026-12-02", ds.Tables[1].Rows[0]["结束"]);
            Assert.Equal("clerk", ds.Tables[1].Rows[0]["用户"]);

            DataSet order = new DataSet();
            DataTable t = order.Tables.Add("订单");
            t.Columns.Add("金额", typeof(decimal));
            t.Rows.Add(10m);
            t.Rows.Add(2.5m);
            ds = bll.AddOrders(order);
            Assert.Equal(2L, ds.Tables[1].Rows[0]["行数"]);
            Assert.Equal(12.5, Convert.ToDouble(ds.Tables[1].Rows[0]["金额"]));

            // A work table the server lacks: the DAL hands on the server's error.
            ExpressOuterPrintBLL byName = new ExpressOuterPrintBLL();
            byName.SelectDataByObjName("WT_USR_NONE_01");
            Assert.Contains("工作表不存在", byName.Err);
        }
    }
}
