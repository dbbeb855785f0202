using System;
using System.Windows.Forms;
using midetor;
using midetor.classlibrary;
using Xunit;
using DataSource = midetor.Server.WFPWS_DataSource;

namespace Enterprise.Tests
{
    /// <summary>S2: the main program's log-in against the data-server stand-in, and its modules as tabs.</summary>
    public class ShellTests : IDisposable
    {
        readonly WFPServer.DataServer server = new WFPServer.DataServer(Repo.TempDir());
        readonly int port = Repo.FreePort();

        public ShellTests()
        {
            server.Start(port);
        }

        public void Dispose()
        {
            server.Stop();
        }

        static frmLogin LogIn(string server, string account, string user, string password)
        {
            frmLogin login = new frmLogin();
            login.txtServer.Text = server;
            login.txtAccount.Text = account;
            login.txtUser.Text = user;
            login.txtPassword.Text = password;
            login.Show();
            login.btnOK.PerformClick();
            return login;
        }

        [Fact]
        public void AcceptedLogInSetsTheSessionAndOpensModulesAsTabs()
        {
            frmLogin login = LogIn("127.0.0.1:" + port, "demo", "clerk", "clerk123");

            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Equal("clerk", MIDETORConfig.LoginUsr);
            Assert.Equal("demo.", MIDETORConfig.getDBname());
            Assert.Equal("'AGT_TRAD.','demo'", DataSource.DBSwitch);
            string err;
            // The facade now reaches the server with the session's keys: only the work table is unknown.
            Assert.Null(DataSource.WTSelectDataSet("WT_NO_SUCH", 0, "", "clerk", out err));
            Assert.Contains("工作表不存在", err);

            frmMain main = new frmMain();
            main.Show();
            main.AddModule("测试", () => new Form { Text = "模块一" });
            main.menuModules.DropDownItems[main.menuModules.DropDownItems.Count - 1].PerformClick();
            Assert.Equal(1, main.tabbedMdiManager.Pages.Count);
            Assert.Equal("模块一", main.tabbedMdiManager.Pages[0].MdiChild.Text);
            main.Close();
        }

        [Fact]
        public void RefusedOrIncompleteLogInSetsNothing()
        {
            string before = MIDETORConfig.Login_Usr;
            foreach (frmLogin login in new[] {
                LogIn("127.0.0.1:" + port, "demo", "admin", "wrong"),
                LogIn("127.0.0.1:" + port, "demo", "", "admin123") })
            {
                Assert.NotEqual(DialogResult.OK, login.DialogResult);
                Assert.NotEqual("", login.lblMessage.Text);
            }
            Assert.Equal(before, MIDETORConfig.Login_Usr);
        }
    }
}
