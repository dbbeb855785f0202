using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using midetor.classlibrary;

namespace midetor
{
    /// <summary>
    /// The main window: an MDI container whose module forms show as tabs (TabbedMdiManager), one
    /// menu entry a module. Starts the updater with the data server's address.
    /// </summary>
    public class frmMain : Form
    {
        public TabbedMdiManager tabbedMdiManager = new TabbedMdiManager();
        public MenuStrip menuMain = new MenuStrip();
        public ToolStripMenuItem menuModules = new ToolStripMenuItem("模块");

        public frmMain()
        {
            Text = "MIDETOR - " + MIDETORConfig.Login_Usr + "@" + MIDETORConfig.getDBname();
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;
            menuMain.Items.Add(menuModules);
            ToolStripMenuItem menuSystem = new ToolStripMenuItem("系统");
            menuSystem.DropDownItems.Add("退出", null, delegate { Close(); });
            menuMain.Items.Add(menuSystem);
            MainMenuStrip = menuMain;
            Controls.Add(menuMain);
            // A module's menu merges into this one, but Mono lays out the module's own menu when
            // one of its items shows or hides: this one is laid out then.
            MdiChildActivate += delegate
            {
                foreach (ToolStripItem item in menuMain.Items)
                {
                    item.VisibleChanged -= layoutMenu;
                    item.VisibleChanged += layoutMenu;
                }
            };
            tabbedMdiManager.MdiParent = this;
            AddModule("订单验货", () => new PelnoTix.OrderInspectionMainForm());
            AddModule("录入订单", () => new PelnoTix.OrderEntryMainForm());
            AddModule("POS收银", () => new PelnoTix.PosOrder());
            AddModule("包装台", () => new PelnoTix.OrderWeightMainForm());
            AddModule("网店工具", () => new bririTra.MainFrame());
            AddModule("订单同步", () => new bririTra.GetOrder(new bririTra.DAL.ClientTrade().GetShopInfo()));
            AddModule("批量发货", () => new bririTra.Delivery(new bririTra.DAL.ClientTrade().GetShopInfo()));
            AddModule("订单查询", () => new bririTra.QueryOrder(new bririTra.DAL.ClientTrade().GetShopInfo()));
            AddModule("订单打印", () => new QualeNo.PrintMainForm("", ""));
            AddAction("短信彩信", () => new SmsProject.SmsSend(), "WT_NOR_SMSCustomer_01", new MIDETORPublic.MIDETORParameter { Name = "ModeName", Value = "订单客户" });
            startUpdater();
        }

        /// <summary>Adds a module's menu entry: each click opens a new form of the module as a tab.</summary>
        public void AddModule(string caption, Func<Form> create)
        {
            menuModules.DropDownItems.Add(caption, null, delegate { OpenModule(create()); });
        }

        /// <summary>
        /// Adds the menu entry of a plug-in action (ICustomAction): each click creates it, hands it
        /// the session, its work table and this window, initialises it with the work table's
        /// parameters and runs it.
        /// </summary>
        public void AddAction(string caption, Func<MIDETORPublic.ICustomAction> create, string workTableName, params MIDETORPublic.MIDETORParameter[] parameters)
        {
            menuModules.DropDownItems.Add(caption, null, delegate
            {
                MIDETORPublic.ICustomAction action = create();
                // The account ("demo"): the session's database name without its closing dot.
                action.DBSwitch = MIDETORConfig.getDBname().TrimEnd('.');
                action.UserName = MIDETORConfig.Login_Usr;
                action.MIDETORWorkTableName = workTableName;
                action.MainForm = this;
                action.Owner = this;
                if (action.Initialize(parameters))
                    action.DoAction();
            });
        }

        private void layoutMenu(object sender, EventArgs e)
        {
            menuMain.PerformLayout();
        }

        public void OpenModule(Form form)
        {
            form.MdiParent = this;
            form.Show();
        }

        /// <summary>Starts JaldaVia.exe beside this program, when present, with the server URL as its first argument.</summary>
        private void startUpdater()
        {
            string updater = Path.Combine(Application.StartupPath, "JaldaVia.exe");
            if (File.Exists(updater))
            {
                Process.Start(new ProcessStartInfo(updater, "\"" + MIDETORConfig.WebServiceUrl + "\""));
            }
        }
    }
}
