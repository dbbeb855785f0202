using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using midetor;

// Copied beside midetor.exe in a copy of the run layout (so the plug-ins are found where 010 looks):
// logs in, opens a shop-tools module from the main program's menu and works its form as a user
// does (shop lists, fields, check boxes, buttons), says Yes to its questions, fills JD's token
// dialog, and writes what it saw, one "name=value" line each, to a file.
// Arguments: job data-server platform-url user password server-db output [job values...]
static class Driver
{
    static readonly List<string> seen = new List<string>();
    static readonly HashSet<Form> handled = new HashSet<Form>();
    static string[] a;
    static frmMain main;

    [STAThread]
    static void Main(string[] args)
    {
        a = args;
        WebRequest.DefaultWebProxy = new WebProxy(a[2]);        // plug-ins 001/002 (plain http)
        DortaRo.Common.HttpRequestHelper.BaseUrl = a[2];          // 003 and JD's token service
        System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 100 };
        dialogs.Tick += Answer;
        dialogs.Start();
        try
        {
            Put("login", frmLogin.Login(a[1], "demo", a[3], a[4]));
            main = new frmMain();
            main.Show();
            main.WindowState = FormWindowState.Normal;
            main.Bounds = new System.Drawing.Rectangle(0, 0, 1280, 1000);
            typeof(Driver).GetMethod(a[0], BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
        catch (Exception e)
        {
            Put("error", e.ToString());
        }
        File.WriteAllLines(a[6], seen);
        // Mono's tool strip hosts dispose their controls on the finalizer thread at exit, which
        // X11 does not survive: leave at once.
        _exit(0);
    }

    [DllImport("libc")]
    static extern void _exit(int status);

    /// <summary>T1 网店工具: look up order a[8] of shop a[7] and import it; download the items of
    /// shop a[9] (imported) with the stock check; update the stock of item a[10], delist a[11],
    /// list a[12]; move a splitter and a column, close and reopen (layout kept).</summary>
    static void T1()
    {
        Form f = Open("网店工具");
        Select(F<ToolStripComboBox>(f, "tool1_ddl_shopname"), a[7]);
        F<ToolStripTextBox>(f, "tool1_txt_tid").Text = a[8];
        F<ToolStripButton>(f, "tool1_btn_IsImport").PerformClick();
        Click(F<ToolStripButton>(f, "tool1_btn_Search"));
        Put("trades", Rows(F<DataGridView>(f, "tool1_gridview_trade"), "订单编号", "订单状态"));

        Select(F<ToolStripComboBox>(f, "tool2_ddl_ShopName"), a[9]);
        DataGridView goods = F<DataGridView>(f, "tool2_gridview_goodslist");
        Click(F<ToolStripButton>(f, "tool2_btn_downGood"));
        Put("goods", Rows(goods, "条形码", "状态比较"));
        foreach (string[] step in new[] { new[] { "tool2_btn_updateGood", a[10] }, new[] { "tool2_btn_delisting", a[11] }, new[] { "tool2_btn_listing", a[12] } })
        {
            foreach (DataRowView row in ((DataView)goods.DataSource))
                row["选择"] = row["条形码"].ToString() == step[1];
            Click(F<ToolStripButton>(f, step[0]));
            Put(step[0], Rows(goods, "条形码", "操作结果"));
        }
        Put("log", F<RichTextBox>(f, "com_richTB_Mess").Text);

        SplitContainer split = F<SplitContainer>(f, "deF_SplitContainer2");
        DataGridView trades = F<DataGridView>(f, "tool1_gridview_trade");
        split.SplitterDistance -= 40;
        trades.Columns[1].Width += 30;
        Put("layout", split.SplitterDistance + "," + trades.Columns[1].Width);
        f.Close();
        f = Open("网店工具");
        Put("layout.reopened", F<SplitContainer>(f, "deF_SplitContainer2").SplitterDistance + "," + F<DataGridView>(f, "tool1_gridview_trade").Columns[1].Width);
    }

    /// <summary>T2 订单同步: start the timed sync of shop a[7] from a[8] days back, and of JD shop
    /// a[9] (token renewed with user a[10], password a[11]); wait for the first pass.</summary>
    static void T2()
    {
        Form f = Open("订单同步");
        TreeView tree = F<TreeView>(f, "ShopInfo_TV");
        Put("refused", F<ToolStripLabel>(f, "tool3_lb_ShowMsg").Text);
        Put("shops", tree.Nodes.Count == 0 ? "" : string.Join(",", tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Name)));
        if (tree.Nodes.Count == 0)
            return;
        F<ToolStripComboBox>(f, "tool3_ddl_SelDaytime").SelectedIndex = int.Parse(a[8]);
        tree.Nodes[0].Nodes[a[7]].Checked = true;
        tree.Nodes[0].Nodes[a[9]].Checked = true;
        F<ToolStripButton>(f, "tool3_btn_LoadOrder").PerformClick();
        RichTextBox log = (RichTextBox)F<TabControl>(f, "tabControl1").TabPages[a[7]].Controls[0];
        Pump(() => log.Text.Contains("本次同步完成"), 120);
        Put("sync", log.Text);
        RichTextBox jd = (RichTextBox)F<TabControl>(f, "tabControl1").TabPages[a[9]].Controls[0];
        Pump(() => jd.Text.Contains("退出"), 30);
        Put("jd.sync", jd.Text);
    }

    /// <summary>T3 批量发货: start the shipping loop of shop a[7] (no pause between passes), wait for
    /// a pass, then stop it by unchecking the shop.</summary>
    static void T3()
    {
        Form f = Open("批量发货");
        TreeNode shop = F<TreeView>(f, "ShopInfo_TV").Nodes[0].Nodes[a[7]];
        f.GetType().GetField("TimerAutoUpOrder", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, 0);
        shop.Checked = true;
        F<ToolStripButton>(f, "tool4_btn_LoadOrder").PerformClick();
        RichTextBox log = (RichTextBox)F<TabControl>(f, "tabControl1").TabPages[a[7]].Controls[0];
        Pump(() => log.Text.Contains("成功"), 120);
        shop.Checked = false;
        MethodInfo running = Type.GetType("bririTra.BLL.OPDelivery, bririTra").GetMethod("ThreadExists");
        Pump(() => !(bool)running.Invoke(null, new object[] { a[7] }), 60);
        Put("running", running.Invoke(null, new object[] { a[7] }).ToString());
        Put("checked", shop.Checked.ToString());
        Put("shipping", log.Text);
    }

    /// <summary>T4 订单查询: look up order a[8] of shop a[7] and import it straight into the business
    /// tables; rename the shop to a[9] on the server and refresh the shop list.</summary>
    static void T4()
    {
        Form f = Open("订单查询");
        TreeView tree = F<TreeView>(f, "TV_ShopInfo");
        tree.Nodes[0].Nodes[a[7]].Checked = true;
        F<ToolStripTextBox>(f, "tool1_txt_tid").Text = a[8];
        F<ToolStripButton>(f, "tool1_btn_IsImport").PerformClick();
        Click(F<ToolStripButton>(f, "tool1_btn_Search"));
        Put("trades", Rows(F<DataGridView>(f, "tool1_gridview_trade"), "订单编号", "订单状态"));
        Put("lines", Rows(F<DataGridView>(f, "tool1_gridview_tradeinfo"), "订单编号", "标题"));
        Put("log", F<RichTextBox>(f, "com_richTB_Mess").Text);
        using (SQLiteConnection con = new SQLiteConnection("Data Source=" + a[5]))
        using (SQLiteCommand cmd = new SQLiteCommand("UPDATE 店铺 SET 店铺名称 = @name WHERE 店铺编号 = @shop", con))
        {
            con.Open();
            cmd.Parameters.AddWithValue("@name", a[9]);
            cmd.Parameters.AddWithValue("@shop", a[7]);
            cmd.ExecuteNonQuery();
        }
        F<ToolStripMenuItem>(f, "刷新店铺信息ToolStripMenuItem").PerformClick();
        Pump(() => tree.Nodes[0].Nodes[a[7]].Text.Contains(a[9]), 30);
        Put("shop", tree.Nodes[0].Nodes[a[7]].Text);
    }

    static Form Open(string caption)
    {
        main.menuModules.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == caption).PerformClick();
        Form f = main.MdiChildren.Last();
        Pump(() => false, 1);
        return f;
    }

    /// <summary>Clicks a button that works in the background and waits until it is enabled again.</summary>
    static void Click(ToolStripButton button)
    {
        button.PerformClick();
        Pump(() => button.Enabled, 120);
    }

    static void Select(ToolStripComboBox shops, string shop)
    {
        shops.SelectedIndex = shops.Items.Cast<DataRowView>().ToList().FindIndex(r => r["店铺编号"].ToString() == shop);
    }

    static string Rows(DataGridView grid, params string[] columns)
    {
        return string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(":", columns.Select(c =>
            Convert.ToString(((DataRowView)r.DataBoundItem)[c])))));
    }

    static T F<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    static void Put(string name, string value)
    {
        seen.Add(name + "=" + (value ?? "").Replace("\r", "").Replace("\n", " | "));
    }

    static bool Pump(Func<bool> done, int seconds)
    {
        for (DateTime end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end;)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return done();
    }

    /// <summary>Says Yes (or OK) to each message box, noting its text; fills JD's token dialog and
    /// closes it once it has an answer.</summary>
    static void Answer(object sender, EventArgs e)
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            if (f.GetType().Name == "MessageBoxForm")
            {
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Put("dialog", text == null ? f.Text : (string)text.GetValue(f));
                Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes" || b.Text == "OK");
                if (yes != null) yes.PerformClick();
            }
            else if (f is bririTra.JDOauth && handled.Add(f))
            {
                F<TextBox>(f, "txt_User").Text = a[10];
                F<TextBox>(f, "txt_Pwd").Text = a[11];
                F<Button>(f, "btn_GetToken").PerformClick();
            }
            else if (f is bririTra.JDOauth && F<RichTextBox>(f, "rtxt_Msg").Text.Contains("AccessToken"))
            {
                Put("jd", F<RichTextBox>(f, "rtxt_Msg").Text);
                f.Close();
            }
        }
    }
}
