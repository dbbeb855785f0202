using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using midetor;
using midetor.classlibrary;
using Xunit;
using DataSource = midetor.Server.WFPWS_DataSource;

namespace Enterprise.Tests
{
    /// <summary>S2: the main program's log-in against the data-server stand-in, its modules as tabs, its working folder.</summary>
    public class ShellTests : IDisposable
    {
        readonly WFPServer.DataServer server = new WFPServer.DataServer(Repo.TempDir());
        readonly int port = Repo.FreePort();

        static ShellTests()
        {
            SQLiteBinding.Redirect();
        }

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
            // The tests assert right after this call, so they rely on the OK handler finishing the
            // log-in before PerformClick returns. The form is returned for its DialogResult and
            // message whether the log-in succeeded or not.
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
            // AddModule appends its menu item, so the last item is the one just added; clicking it
            // must open the form as the only tab page.
            main.menuModules.DropDownItems[main.menuModules.DropDownItems.Count - 1].PerformClick();
            Assert.Equal(1, main.tabbedMdiManager.Pages.Count);
            Assert.Equal("模块一", main.tabbedMdiManager.Pages[0].MdiChild.Text);
            main.Close();
        }

        [Fact]
        public void RefusedOrIncompleteLogInSetsNothing()
        {
            // Snapshot of the static user: the refused log-ins below must leave it as it was,
            // whatever earlier tests set.
            string before = MIDETORConfig.Login_Usr;
            // First a wrong password, then an empty user name; neither may close with OK, and each
            // must show a message.
            foreach (frmLogin login in new[] {
                LogIn("127.0.0.1:" + port, "demo", "admin", "wrong"),
                LogIn("127.0.0.1:" + port, "demo", "", "admin123") })
            {
                Assert.NotEqual(DialogResult.OK, login.DialogResult);
                Assert.NotEqual("", login.lblMessage.Text);
            }
            Assert.Equal(before, MIDETORConfig.Login_Usr);
        }

        [Fact]
        public void StartedFromAnotherFolderPosFindsItsLocalDatabaseBesideTheProgram()
        {
            // The program (its Main) started in a temporary folder, POS收银 opened twice: the first
            // open may fill the local database (UserData/ beside the program's folder), the second
            // finds it there and syncs no more.
            string cwd = Environment.CurrentDirectory, loginUser = TALVENO.Helper.ZendazoPublic.loginuser;
            SynchronizationContext context = SynchronizationContext.Current;
            Environment.CurrentDirectory = Repo.TempDir();
            // The user as the program sets it (first read after the log-in), for earlier tests' sessions.
            TALVENO.Helper.ZendazoPublic.loginuser = "zendazo_b01";
            // As on the program's UI thread: the loading dialog's sync posts its end to this thread.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new TestThreadContext());
            // A set, so a loading dialog that stays open across several ticks counts once.
            HashSet<Form> loading = new HashSet<Form>();
            List<int> syncs = new List<int>();
            // True while a POS open is queued, so ticks during it queue no second one.
            bool busy = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    frmLogin login = f as frmLogin;
                    frmMain main = f as frmMain;
                    if (f is PelnoTix.View.OrderEntryLodingAidForm)
                        loading.Add(f);
                    else if (login != null && login.Visible && login.txtUser.Text == "")
                    {
                        // Filled only while the user box is empty, so the form is submitted once
                        // rather than on every tick.
                        login.txtServer.Text = "127.0.0.1:" + port;
                        login.txtAccount.Text = "demo";
                        login.txtUser.Text = "zendazo_b01";
                        login.txtPassword.Text = "b123";
                        login.btnOK.PerformClick();
                    }
                    else if (main != null && main.Visible && !busy)
                    {
                        // Outside the tick: the timer does not tick inside its own handler.
                        busy = true;
                        main.BeginInvoke(new Action(() =>
                        {
                            // After two opens, closing the main window ends the program's message
                            // loop, which lets the entry point return.
                            if (syncs.Count == 2) { main.Close(); return; }
                            main.menuModules.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "POS收银").PerformClick();
                            // Loading dialogs seen up to this open; if the second open shows a new
                            // one, the two counts differ.
                            syncs.Add(loading.Count);
                            busy = false;
                        }));
                    }
                }
            };
            timer.Start();
            try
            {
                // Runs the program's Main on this thread and returns only when its message loop
                // ends; the timer drives it meanwhile.
                typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);
            }
            finally
            {
                // Restored even if Main throws, so later tests in the same process see the folder,
                // user and context they had before.
                timer.Dispose();
                Environment.CurrentDirectory = cwd;
                TALVENO.Helper.ZendazoPublic.loginuser = loginUser;
                SynchronizationContext.SetSynchronizationContext(context);
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
            Assert.Equal(2, syncs.Count);
            // For example, counts of 1 and 1 pass, while 1 and 2 would mean the second open showed
            // a loading dialog of its own.
            Assert.Equal(syncs[0], syncs[1]);
        }
    }
}
