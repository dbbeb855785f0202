/*
 * Tests that run the inspection window the way the main program opens it. The constructor starts
 * the data server, logs in, opens the main window, clicks the menu entry and keeps the single MDI
 * child as form. Tests reach the form's private fields and handlers through reflection. They
 * imitate a scanner with Scan and check labels on the form and values in the server's database. A
 * Dialogs timer answers modal windows and records their text, so tests can assert on what was
 * shown without blocking.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using midetor;
using PelnoTix;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// 005 order inspection, opened from the main program's 订单验货 menu after the log-in, driven
    /// through the form's own handlers against the data-server stand-in and its seed orders.
    /// </summary>
    [Collection("session")]
    public class InspectionTests : IDisposable
    {
        readonly string data = Repo.TempDir();
        /// <summary>
        /// Not readonly because the server-down test stops it and starts a new one on the same
        /// folder and port.
        /// </summary>
        WFPServer.DataServer server;
        readonly int port = Repo.FreePort();
        readonly frmMain main;
        readonly OrderInspectionMainForm form;
        readonly Dialogs dialogs = new Dialogs();

        public InspectionTests()
        {
            server = new WFPServer.DataServer(data);
            server.Start(port);
            // The log-in must return an empty message before the main window is built.
            Assert.Equal("", frmLogin.Login("127.0.0.1:" + port, "demo", "clerk", "clerk123"));
            main = new frmMain();
            main.Show();
            main.menuModules.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "订单验货").PerformClick();
            // Single fails if the menu click opened no window or more than one.
            form = (OrderInspectionMainForm)main.MdiChildren.Single();
            // Uploads run on the UI thread (同步验货上传), so a test sees them finished; errors show
            // as dialogs (quiet mode is kept in the user's settings: the test of it turns it on).
            Field<CheckBox>("checkEdit2").Checked = true;
            Field<CheckBox>("cedMsg").Checked = false;
        }

        public void Dispose()
        {
            // The timer is stopped first, then the windows, then the server. The saved-orders file
            // is removed so no test starts with orders left by the server-down test.
            dialogs.Dispose();
            main.Close();
            server.Stop();
            File.Delete(PelnoTix.View.ManualSubmitDataForm.FileName);
        }

        T Field<T>(string name)
        {
            // Always reads from the form opened in the constructor. Tests that close it and open a
            // new one use Private on the new child instead. A wrong name makes GetField return
            // null and the call throw.
            return (T)typeof(OrderInspectionMainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        void Call(string method, params object[] args)
        {
            // Arguments go to the handler as given; a count that does not match its parameters
            // makes Invoke throw.
            typeof(OrderInspectionMainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>Types a waybill or barcode into the box and presses Enter, as a scanner does.</summary>
        void Scan(string box, string text)
        {
            Field<TextBox>(box).Text = text;
            // The handler name is built from the box name: Scan("txtProductBarcode", x) calls
            // txtProductBarcode_KeyDown.
            Call(box + "_KeyDown", Field<TextBox>(box), new KeyEventArgs(Keys.Enter));
        }

        object Server(string sql)
        {
            // Reads one value from the server's database, or runs an update, without going through
            // the form.
            return ServerDb.Scalar(data, sql);
        }

        string Error { get { return Field<Label>("lblErrorMsg").Text; } }
        string Examined { get { return Field<Label>("lblExaminedGoodsQuantity").Text; } }

        [Fact]
        public void InspectorLoadsScansAndSubmitsASeededOrder()
        {
            Scan("txtExpressWaybill", "YT2000000001");
            Assert.Equal("", Error);
            // The seeded order YT2000000001 holds three items.
            Assert.Equal("3", Field<Label>("lblTotalExaminedGoodsQuantity").Text);
            Scan("txtProductBarcode", "6900000000017");
            Scan("txtProductBarcode", "6900000000017");
            // Two of the three items scanned leave the order uninspected on the server.
            Assert.Equal("未验货", Server("SELECT 验货状态 FROM 订单 WHERE 订单编号='T20261202001'"));
            // The jeans by their backup barcode complete the order, which is submitted.
            Scan("txtProductBarcode", "6911111111115");
            Assert.Equal("3", Examined);
            Assert.Empty(dialogs.Seen);
            Assert.Equal("已验货", Server("SELECT 验货状态 FROM 订单 WHERE 订单编号='T20261202001'"));
            Assert.Equal("clerk", Server("SELECT 验货人 FROM 订单 WHERE 订单编号='T20261202001'"));
            Assert.Equal("已验货", Field<DevExpress.XtraGrid.Views.Grid.GridView>("gvExpressWaybill").GetRowCellValue(0, "验货状态"));
        }

        [Fact]
        public void SuitBarcodeCountsItsProductsAndCompletesWithTheRest()
        {
            Scan("txtExpressWaybill", "YT2000000002");
            // This order holds four items, and the suit's barcode alone accounts for three of
            // them.
            Assert.Equal("4", Field<Label>("lblTotalExaminedGoodsQuantity").Text);
            // The suit's own barcode counts both of its products (two shirts, one pair of shoes).
            Scan("txtProductBarcode", "6900000009012");
            Assert.Equal("3", Examined);
            Assert.Equal("未验货", Server("SELECT 验货状态 FROM 订单 WHERE 订单编号='T20261202002'"));
            Scan("txtProductBarcode", "6900000000024");
            Assert.Equal("已验货", Server("SELECT 验货状态 FROM 订单 WHERE 订单编号='T20261202002'"));
            // The next order loads over the lines of this one (no error shown).
            Scan("txtExpressWaybill", "YT2000000006");
            // Loading the next order shows no dialog.
            Assert.Empty(dialogs.Seen);
        }

        [Fact]
        public void WrongBarcodeAndOverCountAreRefusedAndLogged()
        {
            // Quiet mode: the errors go to the log instead of a dialog.
            File.Delete(PelnoTix.config.pathErr);
            Field<CheckBox>("cedMsg").Checked = true;
            Scan("txtExpressWaybill", "YT2000000001");
            // An unknown barcode, then one barcode three times. Only two are counted, so the third
            // is refused as too many.
            Scan("txtProductBarcode", "0000000000000");
            Scan("txtProductBarcode", "6900000000017");
            Scan("txtProductBarcode", "6900000000017");
            Scan("txtProductBarcode", "6900000000017");
            Assert.Equal("2", Examined);
            Assert.Equal("未验货", Server("SELECT 验货状态 FROM 订单 WHERE 订单编号='T20261202001'"));
            Assert.Empty(dialogs.Seen);
            // The error-log window (验货错误信息) shows both.
            Field<ToolStripMenuItem>("验货错误信息ToolStripMenuItem").PerformClick();
            // Single: the log window is the only dialog, since quiet mode kept both errors off the
            // screen.
            string log = Assert.Single(dialogs.Seen);
            Assert.Contains("单号：YT2000000001", log);
            Assert.Contains("没有找到匹配的条形码！", log);
            Assert.Contains("验货数量过多！", log);
        }

        [Fact]
        public void StatusGatesRefuseOrdersThatCannotBeInspected()
        {
            // Each waybill is seeded with a different status, and the refusal text appears in the
            // error label.
            Scan("txtExpressWaybill", "YT2000000005");
            Assert.Equal("不是货到付款订单、已付款、待退款部分退款或待退款全部退款订单！", Error);
            Scan("txtExpressWaybill", "YT2000000006");
            Assert.Equal("此订单已验货完成！", Error);
            Scan("txtExpressWaybill", "YT1000000001");
            Assert.Equal("此订单未打印，无法验货。", Error);
            Scan("txtExpressWaybill", "YT2000000008");
            Assert.Equal("此订单已发货，不可验货！", Error);
            // Finance audit off: only confirmed orders; on (parameter 110502015): only audited ones.
            Scan("txtExpressWaybill", "YT2000000007");
            Assert.Equal("未确认订单！无法验货。", Error);
            Server("UPDATE 系统参数 SET Objjc='1' WHERE Objname='110502015'");
            // Reloads the parameters so the form sees the value just written to the server.
            PelnoTix.View.ParameterSetAidForm.Instance.SetData();
            try
            {
                Scan("txtExpressWaybill", "YT2000000001");
                Assert.Equal("不是【已财务审核】订单！无法验货。", Error);
                Scan("txtExpressWaybill", "YT2000000007");
                Assert.Equal("", Error);
                // The parameters window, opened from its menu and closed, leaves the main window usable.
                Field<ToolStripMenuItem>("参数设置PToolStripMenuItem").PerformClick();
                Assert.Contains("查看参数信息", dialogs.Seen);
                Assert.True(main.Enabled);
            }
            finally
            {
                // Restores the static isChoiTrial flag, which outlives this test in the process.
                PelnoTix.config.isChoiTrial = false;
            }
            // After all the refusals the barcode box is still left editable.
            Assert.False(Field<TextBox>("txtProductBarcode").ReadOnly);
        }

        [Fact]
        public void ForcedPassBarcodeSubmitsTheWholeOrder()
        {
            Scan("txtExpressWaybill", "YT2000000004");
            // A special barcode value passes the whole order without scanning its items.
            Scan("txtProductBarcode", "zendazo_qzyhtg");
            Assert.Equal("已验货", Server("SELECT 验货状态 FROM 订单 WHERE 订单编号='T20261202004'"));
            // An order flagged for forced inspection is submitted as it loads.
            Scan("txtExpressWaybill", "YT2000000003");
            Assert.Equal("已验货", Server("SELECT 验货状态 FROM 订单 WHERE 订单编号='T20261202003'"));
        }

        [Fact]
        public void UpgradeEntryShowsOnlyWhenTheUpdaterIsThere()
        {
            // The updater is looked for one folder above the working directory.
            string dir = Repo.TempDir(), work = Path.Combine(dir, "WFPCJ"), cwd = Environment.CurrentDirectory;
            Directory.CreateDirectory(work);
            Environment.CurrentDirectory = work;
            try
            {
                // The form is closed first, so the next menu click leaves exactly one MDI child.
                form.Close();
                main.menuModules.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "订单验货").PerformClick();
                Assert.False(Private<ToolStripMenuItem>(main.MdiChildren.Single(), "验货升级ToolStripMenuItem").Available);
                main.MdiChildren.Single().Close();
                // An empty file is enough; the entry's Available state follows only whether the
                // file exists.
                File.WriteAllText(Path.Combine(dir, "手动更新.exe"), "");
                main.menuModules.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "订单验货").PerformClick();
                Assert.True(Private<ToolStripMenuItem>(main.MdiChildren.Single(), "验货升级ToolStripMenuItem").Available);
            }
            finally
            {
                // The working directory is process-wide, so it is restored even if an assertion
                // fails.
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void HelpOpensItsPageWithTheBrowserCommand()
        {
            string bin = Repo.TempDir(), log = Path.Combine(bin, "opened.txt"), path = Environment.GetEnvironmentVariable("PATH");
            // A fake xdg-open that appends its first argument to a log. It is made executable and
            // put first on PATH, so the help click runs it instead of the system's.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            // The page ships beside the program (here the test's folder, not the runner's).
            midetor.classlibrary.MIDETORConfig.HelpPath = Path.Combine(Repo.Bin, "help");
            // The separator is a colon because the script is run as a Unix command.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                Field<ToolStripMenuItem>("帮助HToolStripMenuItem").PerformClick();
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // The command runs in its own process after the click returns, so the test waits for
            // the log file to appear.
            Assert.True(Repo.WaitForFile(log));
            string page = File.ReadAllText(log).Trim();
            Assert.Equal(Path.Combine(Repo.Bin, "help", "订单验货.htm"), page);
            Assert.Contains("<h1>订单验货</h1>", File.ReadAllText(page));
        }

        static T Private<T>(object o, string name)
        {
            // Same as Field and Call, but for any object; used on forms other than the
            // constructor's.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Invoke(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        [Fact]
        public void SubmitWithTheServerDownSavesLocallyThenTheOrderIsUploadedAgain()
        {
            // Gives the main window a fixed size before the menu entry's Bounds are checked below.
            main.Size = new System.Drawing.Size(1270, 1000);
            Scan("txtExpressWaybill", "YT2000000004");
            Scan("txtProductBarcode", "6900000000031");
            server.Stop();
            // The retry question is answered no: the order is saved beside the program.
            Scan("txtProductBarcode", "6900000000031");
            Assert.Contains("是否再次上传", dialogs.Seen);
            Assert.True(Field<ToolStripMenuItem>("重新上传订单RToolStripMenuItem").Visible);
            Assert.Contains("Express_T20261202004", File.ReadAllText(PelnoTix.View.ManualSubmitDataForm.FileName));
            // A new server on the same folder and port, because the stopped instance is not
            // started again.
            server = new WFPServer.DataServer(data);
            server.Start(port);
            // Its entry shows at once, laid out in the main window's menu.
            Assert.NotEqual(0, Field<ToolStripMenuItem>("重新上传订单RToolStripMenuItem").Bounds.X);
            Assert.Equal("未验货", Server("SELECT 验货状态 FROM 订单 WHERE 订单编号='T20261202004'"));

            PelnoTix.View.ManualSubmitDataForm manual = PelnoTix.View.ManualSubmitDataForm.GetInstance();
            manual.CurrentUser = "clerk";
            manual.ObjName = "WT_USR_T1006_04";
            manual.Show();
            // The manual form lists the saved order; focusing row 0 selects it before submit.
            Private<DevExpress.XtraGrid.Views.Grid.GridView>(manual, "gvOrder").FocusedRowHandle = 0;
            Invoke(manual, "sbSubmit_Click", null, EventArgs.Empty);
            manual.Hide();
            Assert.Equal("已验货", Server("SELECT 验货状态 FROM 订单 WHERE 订单编号='T20261202004'"));
            // After a successful upload the order is removed from the saved file.
            Assert.DoesNotContain("Express_T20261202004", File.ReadAllText(PelnoTix.View.ManualSubmitDataForm.FileName));
        }

        [Fact]
        public void ResetLetsAnInspectedOrderBeInspectedAgain()
        {
            Scan("txtExpressWaybill", "YT2000000006");
            Assert.Equal("此订单已验货完成！", Error);
            // Answers yes to the reset question.
            dialogs.Answer = DialogResult.Yes;
            Call("sbReexamineGoods_Click", null, EventArgs.Empty);
            Assert.Contains("重置验货成功!", dialogs.Seen);
            Assert.Equal("未验货", Server("SELECT 验货状态 FROM 订单 WHERE 订单编号='T20261202006'"));
            Scan("txtExpressWaybill", "YT2000000006");
            Assert.Equal("", Error);
        }

        [Fact]
        public void HangingAHalfDoneOrderKeepsItsCountsForTheNextLoad()
        {
            Scan("txtExpressWaybill", "YT2000000001");
            Scan("txtProductBarcode", "6900000000017");
            // Loading another order hangs the first one.
            Scan("txtExpressWaybill", "YT2000000004");
            // Loading another order appends a hung mark to the first order's status.
            Assert.Equal("未验货|已挂单", Server("SELECT 验货状态 FROM 订单 WHERE 订单编号='T20261202001'"));
            Scan("txtExpressWaybill", "YT2000000001");
            Assert.Equal("", Error);
            // The count scanned before hanging comes back on reload.
            Assert.Equal("1", Examined);
        }

        [Fact]
        public void BoxesOfAnInspectedOrderAreSaved()
        {
            Scan("txtExpressWaybill", "YT2000000001");
            foreach (string barcode in new[] { "6900000000017", "6900000000017", "6900000000024" })
                Scan("txtProductBarcode", barcode);
            Field<DevExpress.XtraTab.XtraTabControl>("xtraTabProductAndBox").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>("xtraTabPageBox");
            // Adds one box and selects every product line. The MouseUp handler is called before
            // the add, as a click on the grid would.
            Call("sbAddOneBox_Click", null, EventArgs.Empty);
            Field<DevExpress.XtraGrid.GridControl>("gControlBoxProduct").SelectAll();
            Call("gvBoxProduct_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Call("sbAddtoBox_Click", null, EventArgs.Empty);
            Assert.Equal(0, Field<DevExpress.XtraGrid.Views.Grid.GridView>("gvBoxProduct").RowCount);
            Call("sbSaveBox_Click", null, EventArgs.Empty);
            Assert.Contains("箱单数据提交成功！", dialogs.Seen);
            // One row per product line: the order has two distinct products.
            Assert.Equal(2L, Server("SELECT count(*) FROM 箱单 WHERE 订单编号='T20261202001' AND 包装员='clerk'"));
        }

        [Fact]
        public void ABoxEmptiedAndFilledAgainKeepsItsProducts()
        {
            Scan("txtExpressWaybill", "YT2000000001");
            foreach (string barcode in new[] { "6900000000017", "6900000000017", "6900000000024" })
                Scan("txtProductBarcode", barcode);
            Field<DevExpress.XtraTab.XtraTabControl>("xtraTabProductAndBox").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>("xtraTabPageBox");
            DevExpress.XtraGrid.Views.Grid.GridView boxes = Field<DevExpress.XtraGrid.Views.Grid.GridView>("gvBox");
            DevExpress.XtraGrid.Views.Grid.GridView products = Field<DevExpress.XtraGrid.Views.Grid.GridView>("gvBoxProduct");
            // The product detail number of the first row, used to put that product alone into a
            // box.
            string first = products.GetDataRow(0)["产品明细编号"].ToString();
            // Focuses a box, clears the selection, then selects either every product row or only
            // rows of the first product, and adds them to the focused box.
            Action<int, bool> fill = (box, all) =>
            {
                boxes.FocusedRowHandle = box;
                Field<DevExpress.XtraGrid.GridControl>("gControlBoxProduct").ClearSelection();
                for (int h = 0; h < products.RowCount; h++)
                    if (all || products.GetDataRow(h)["产品明细编号"].ToString() == first) products.SelectRow(h);
                Call("gvBoxProduct_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Call("sbAddtoBox_Click", null, EventArgs.Empty);
            };
            // Box 0 takes the first product and box 1 the rest; box 0 is emptied (取消加箱) and filled
            // again, and one more box is added before saving.
            Call("sbAddOneBox_Click", null, EventArgs.Empty);
            fill(0, false);
            Call("sbAddOneBox_Click", null, EventArgs.Empty);
            fill(1, true);
            boxes.FocusedRowHandle = 0;
            Call("sbCancelAddBox_Click", null, EventArgs.Empty);
            fill(0, false);
            Call("sbAddOneBox_Click", null, EventArgs.Empty);
            Call("sbSaveBox_Click", null, EventArgs.Empty);
            // After being emptied and filled again, box 0 still holds the first product.
            Assert.Equal("0", Server("SELECT 箱单号 FROM 箱单 WHERE 订单编号='T20261202001' AND 产品明细编号='" + first + "'").ToString());
        }

        [Fact]
        public void RankingCountsTodaysInspections()
        {
            Scan("txtExpressWaybill", "YT2000000004");
            // Forced pass of an order with two items, so the ranking reads one order and two
            // products.
            Scan("txtProductBarcode", "zendazo_qzyhtg");
            PelnoTix.View.MyRankingList ranking = new PelnoTix.View.MyRankingList { CurrentUser = "clerk", ObjName = "WT_USR_T1006_14" };
            ranking.Show();
            Assert.StartsWith("排名第1名,今天共验1单 2个产品", Private<Label>(ranking, "labelControl2").Text);
            ranking.Close();
        }

        [Fact]
        public void GridLayoutIsKeptPerUser()
        {
            // The layout file is per user. It is deleted before and after, so other tests open
            // with the default layout.
            string file = Path.Combine(TALVENO.Helper.ZendazoPublic.GetConfigPath(), "YH", "clerk_验货订单样式.xml");
            File.Delete(file);
            Scan("txtExpressWaybill", "YT2000000001");
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>("gvExpressWaybill");
            view.OptionsView.ColumnAutoWidth = false;
            view.Columns["收货人"].Width = 140;
            view.Columns["运费"].Visible = false;
            form.Close();
            // Closing the form writes the layout, and reopening reads it back.
            Assert.True(File.Exists(file));
            main.menuModules.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "订单验货").PerformClick();
            view = Private<DevExpress.XtraGrid.Views.Grid.GridView>(main.MdiChildren.Single(), "gvExpressWaybill");
            Assert.Equal(140, view.Columns["收货人"].Width);
            Assert.False(view.Columns["运费"].Visible);
            File.Delete(file);
        }

        [Fact]
        public void CustomSoundsAreSavedAndClearedOneByOne()
        {
            PelnoTix.View.CustomSoundForm sounds = PelnoTix.View.CustomSoundForm.GetInstance();
            sounds.Show();
            string[] boxes = { "txtSinglePost", "txtSingleNoPost", "txtExamintGoodsComplete", "txtFindOrder", "txtCommitFailed" };
            // Every sound box gets a distinct file name, so the saved file can show which one was
            // cleared.
            foreach (string box in boxes) Private<TextBox>(sounds, box).Text = "/sounds/" + box + ".wav";
            Private<CheckBox>(sounds, "checkBox1").Checked = false;
            Invoke(sounds, "SbSave_Click", null, EventArgs.Empty);
            Assert.Contains("保存成功！", dialogs.Seen);
            // Clears the single-post sound, taking the button's name. The other four names must
            // stay in the saved file.
            Invoke(sounds, "ClearSoundSet", "sbSinglePostClear");
            string file = Path.Combine(TALVENO.Helper.ZendazoPublic.GetConfigPath(), "YH", "SoundConfigFile.xml");
            string saved = File.ReadAllText(file);
            File.Delete(file);
            Assert.DoesNotContain("txtSinglePost.wav", saved);
            Assert.Contains("txtSingleNoPost.wav", saved);
            Assert.Contains("使用自定义声音", saved);
        }

        /// <summary>Answers the modal dialogs the form opens (message windows, yes/no questions, the error log, whose text it keeps).</summary>
        class Dialogs : IDisposable
        {
            public readonly List<string> Seen = new List<string>();
            public DialogResult Answer = DialogResult.No;
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, including inside a modal dialog's
            /// message loop, so it can see and close dialogs that block the test.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 50 };

            public Dialogs()
            {
                timer.Tick += delegate
                {
                    // Copied to a list because closing a form changes OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Only visible modal forms are handled; windows opened with Show are left
                        // alone.
                        if (!f.Modal || !f.Visible) continue;
                        PelnoTix.View.MessageForm message = f as PelnoTix.View.MessageForm;
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (message != null) Seen.Add(message.lblMessage.Text);
                        else if (text != null) Seen.Add((string)text.GetValue(f));
                        else if (f is PelnoTix.View.ParameterSetAidForm) Seen.Add(f.Text);
                        else if (f is PelnoTix.View.ErrLogDataForm)
                        {
                            // Its Load lets this timer run before it fills the box: read on the next round.
                            if (f.Tag == null) { f.Tag = this; continue; }
                            Seen.Add(Private<DevExpress.XtraEditors.MemoEdit>(f, "memoEdit1").Text);
                        }
                        else continue;
                        // Setting DialogResult closes the modal form: OK for message windows,
                        // Answer for the rest. Forms of other types hit continue above and stay
                        // open.
                        f.DialogResult = message != null ? DialogResult.OK : Answer;
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                // Stops the timer so it no longer answers dialogs after the test.
                timer.Dispose();
            }
        }
    }
}
