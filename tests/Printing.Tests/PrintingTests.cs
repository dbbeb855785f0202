/*
 * Drives the main program's order-printing tab end to end against a local data server. Each test's
 * constructor deletes the demo account's user data, moves the working directory into a fresh temp
 * folder, starts the server on a free port, logs in as admin through the login form and opens the
 * tab from the modules menu. A timer answers every visible modal window every 100 ms and records
 * its text in messages, so clicks that raise confirmations run to completion and tests can assert
 * on what was said. Form fields and handlers are reached by reflection, printed pages are read
 * back as files per printer, and order columns are read straight from the server's database.
 * Dispose stops the timer before closing the open forms, then stops the server and restores the
 * working directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using midetor;
using QualeNo;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>R1–R20: order printing opened from the main program against the data-server stand-in.</summary>
    public class PrintingTests : IDisposable
    {
        /// <summary>
        /// Fresh temporary folder for this test, holding the server's data, the working directory
        /// and the print folder.
        /// </summary>
        readonly string data = Repo.TempDir();
        readonly string cwd;
        readonly WFPServer.DataServer server;
        /// <summary>
        /// Picked once per instance, so the server start and the login's server address use the
        /// same port.
        /// </summary>
        readonly int port = Repo.FreePort();
        /// <summary>
        /// Filled by the answerer's tick for the whole test; a test that checks one action's
        /// messages clears it first.
        /// </summary>
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread only while that thread pumps messages, such
        /// as inside a modal dialog's loop or Wait's DoEvents.
        /// </summary>
        readonly Timer answerer = new Timer { Interval = 100 };
        /// <summary>
        /// Set by Open, and set again when a test reopens the tab.
        /// </summary>
        PrintMainForm form;

        public PrintingTests()
        {
            // The program keeps its user data beside its folder (here the test runner's): each test starts without it.
            string userData = Path.Combine(Directory.GetParent(Application.StartupPath).FullName, "UserData", "demo");
            if (Directory.Exists(userData)) Directory.Delete(userData, true);
            // Saved so Dispose can restore it; files the program writes to the working directory,
            // such as the Excel export, land in the temp folder.
            cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = data;
            server = new WFPServer.DataServer(data);
            server.Start(port);
            // Print output goes to files in this folder, one subfolder per printer name, which
            // Printed reads.
            DevExpress.XtraPrinting.PrintingSystem.PrintFolder = Path.Combine(data, "printer");
            // Message boxes and confirmations are answered Yes (OK), their text kept.
            answerer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Modal && f.Visible)
                    {
                    {
                        // Mono's message box draws its text: it is kept in a field.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        // Without that field, the window's text is taken from the Text of its
                        // direct child controls, joined by spaces.
                        messages.Add(text != null ? (string)text.GetValue(f) : string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                        // A window whose accept button returns OK gets OK and any other gets Yes,
                        // so plain message boxes and confirmations both let the action go on;
                        // setting DialogResult ends the modal loop.
                        f.DialogResult = f.AcceptButton != null && f.AcceptButton.DialogResult == DialogResult.OK ? DialogResult.OK : DialogResult.Yes;
                    }
                    }
            };
            // Started before the login, so windows shown while logging in and loading the tab are
            // answered too.
            answerer.Start();
            frmLogin login = new frmLogin();
            login.txtServer.Text = "127.0.0.1:" + port;
            login.txtAccount.Text = "demo";
            login.txtUser.Text = "admin";
            login.txtPassword.Text = "admin123";
            login.Show();
            // PerformClick runs the login synchronously, and the main form is created only after
            // it returns.
            login.btnOK.PerformClick();
            main = new frmMain();
            main.Show();
            Open();
        }

        frmMain main;

        /// <summary>R1: 模块 → 订单打印 opens the tab, which loads templates and parameters.</summary>
        void Open()
        {
            // First throws if the modules menu has no item with this text.
            ToolStripItem entry = main.menuModules.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "订单打印");
            entry.PerformClick();
            // Single throws if the tab did not open or is open twice.
            form = (PrintMainForm)main.MdiChildren.Single(f => f is PrintMainForm);
            // LoadOk and LoadError are static, so after a reopen they reflect the newest load; the
            // bar item must also have left its loading text.
            Wait(() => PrintMainForm.LoadOk && Field<BarEditItem>("barEditItem2").EditValue.ToString() != "读取中……");
            Assert.False(PrintMainForm.LoadError);
        }

        public void Dispose()
        {
            answerer.Stop();
            // Copied first because closing a form removes it from Application.OpenForms during the
            // loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
            server.Stop();
            Environment.CurrentDirectory = cwd;
        }

        T Field<T>(string name)
        {
            return Field<T>(form, name);
        }

        static T Field<T>(object owner, string name)
        {
            // Only non-public instance fields are searched; a public or misspelt name makes
            // GetField return null, and the call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        void Call(string handler)
        {
            // Calls a non-public handler with the form as sender and empty arguments, as a click
            // on it would.
            typeof(PrintMainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        int RowOf(string order)
        {
            // First throws if the order is not listed; tests also use the returned index as a grid
            // row handle and a row index.
            return Enumerable.Range(0, List.RowCount).First(i => List.GetRowCellValue(i, "订单编号").ToString() == order);
        }

        static void Wait(Func<bool> done)
        {
            // At most 200 rounds of pumping messages and sleeping 50 ms, about 10 seconds, before
            // the final check fails the test.
            for (int i = 0; i < 200 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Read again on each use, so it always refers to the view the current form holds.
        /// </summary>
        GridView List { get { return Field<GridView>("grdwList"); } }

        /// <summary>Searches with the query bar and ticks the given orders.</summary>
        void SearchAndTick(params string[] orders)
        {
            VelteLioPrintQueryUserControl query = Field<VelteLioPrintQueryUserControl>("UCQuery");
            // Lists orders of every print state for the one courier, so seeded orders appear
            // whether printed or not.
            query.cboPrinted.Text = "全部";
            query.cboExpress.SelectedIndex = query.cboExpress.Items.IndexOf("圆通速递");
            query.btnOk.PerformClick();
            // Each row is ticked only if named, and every other row is unticked; with no arguments
            // nothing stays ticked.
            for (int i = 0; i < List.RowCount; i++)
                List.SetRowCellValue(i, "选择", orders.Contains(List.GetRowCellValue(i, "订单编号").ToString()));
        }

        /// <summary>R16: the template downloaded and its printer chosen.</summary>
        void DownloadTemplate(string code, string printer)
        {
            // The aid form reads default templates from a static table, so it must be given the
            // query control's table before it is created.
            QualeNo.PrintConfig.VelteLioConfigAidForm.dtDefaultTemplate = VelteLioPrintQueryUserControl.dsDefaultTemplate;
            var config = new QualeNo.PrintConfig.VelteLioConfigAidForm();
            config.Show();
            config.LoadTemplates();
            // Selects the template by making a cell of its row current; if codes repeat, the last
            // match is left current.
            foreach (DataGridViewRow row in config.grdTemplate.Rows)
                if (row.Cells["模板编号"].Value.ToString() == code) config.grdTemplate.CurrentCell = row.Cells["模板名称"];
            config.DownloadTemplate();
            config.cboPrinter.Text = printer;
            config.SetPrinter();
            config.Close();
        }

        string[] Printed(string printer)
        {
            string dir = Path.Combine(DevExpress.XtraPrinting.PrintingSystem.PrintFolder, printer);
            // A printer that printed nothing has no folder and yields an empty array instead of an
            // exception.
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Select(File.ReadAllText).ToArray() : new string[0];
        }

        string PrintState(string order)
        {
            return Order(order, "打印状态");
        }

        /// <summary>A column of an order as the stand-in keeps it.</summary>
        string Order(string order, string column)
        {
            // The column name is quoted into the SQL text while the order number goes in as @o;
            // Convert.ToString turns a null or DBNull result into an empty string.
            return Convert.ToString(ServerDb.Scalar(data, "SELECT \"" + column + "\" FROM 订单 WHERE 订单编号 = @o", "@o", order));
        }

        [Fact]
        public void SeededOrdersArePrintedToFilesAndMarkedPrinted()
        {
            DownloadTemplate("KD_YTO", "TestPrinter");
            SearchAndTick("T20261203002", "T20261203003");
            Assert.Contains("T20261203002", Enumerable.Range(0, List.RowCount).Select(i => List.GetRowCellValue(i, "订单编号").ToString()));

            Field<BarButtonItem>("barBtnExpressasingle").PerformClick();
            string[] pages = Printed("TestPrinter");
            // Both ticked orders end up in one printed file, so that single page holds both
            // waybills.
            Assert.Single(pages);
            Assert.Contains("运单号 YT3000000002", pages[0]);
            Assert.Contains("牛仔裤 x 1", pages[0]);
            Assert.Contains("运单号 YT3000000003", pages[0]);

            // Marking printed is a separate action; T20261203001, never ticked, keeps state 0.
            Field<BarButtonItem>("btnRemarkPrint").PerformClick();
            Assert.Equal("1", PrintState("T20261203002"));
            Assert.Equal("1", PrintState("T20261203003"));
            Assert.Equal("0", PrintState("T20261203001"));
        }

        [Fact]
        public void HeldOrAlreadyPrintedOrdersAreRefused()
        {
            DownloadTemplate("KD_YTO", "TestPrinter");
            foreach (string order in new[] { "T20261203004", "T20261203005" })
            {
                // Cleared for each order so the assertion sees only that order's refusal.
                messages.Clear();
                SearchAndTick(order);
                Field<BarButtonItem>("barBtnExpressasingle").PerformClick();
                Assert.Contains(messages, m => m.Contains(order));
            }
            // Neither order, held or already printed, reached the printer.
            Assert.Empty(Printed("TestPrinter"));
        }

        [Fact]
        public void DeliveryNotesPrintOnTheTemplatesOwnPrinter()
        {
            DownloadTemplate("KD_YTO", "TestPrinter");
            DownloadTemplate("FHD01", "DeliveryPrinter");
            SearchAndTick("T20261203002");
            // Picks the delivery note template, whose printer was set to DeliveryPrinter when
            // FHD01 was downloaded.
            Field<BarEditItem>("barEditItem1").EditValue = "标准发货单";
            Field<BarButtonItem>("barButtonItem5").PerformClick();
            Assert.Empty(Printed("TestPrinter"));
            Assert.Contains("帆布鞋", Printed("DeliveryPrinter").Single());
        }

        [Fact]
        public void GeneratedTrackingNumbersFollowTheRuleOneAnOrder()
        {
            var dt = new DataTable();
            foreach (string c in new[] { "objid", "订单编号", "快递公司", "快递单号", "快递公司名称" }) dt.Columns.Add(c);
            dt.Rows.Add("1", "T20261203001", "", "", "");
            dt.Rows.Add("2", "T20261203002", "", "", "");
            // Both rows have blank numbers and are handed in as the orders to number.
            var generate = new QualeNo.GenerateNumber.VelteLioGenerateNumberAidForm("圆通速递") { dtBillOrder = dt };
            generate.Show();
            generate.txtCode.Text = "YT9000000008";
            generate.cboType.Text = "普通";
            generate.btnOk.PerformClick();
            Assert.Equal(DialogResult.OK, generate.DialogResult);
            // Numbers run on from the typed one in row order: YT9000000008, then YT9000000009.
            Assert.Equal(new[] { "YT9000000008", "YT9000000009" }, dt.Rows.Cast<DataRow>().Select(r => r["快递单号"].ToString()));
            // The order that had a number keeps it: one number saved.
            Assert.Contains(messages, m => m.Contains("生成快递单号完成：1"));
        }

        [Fact]
        public void FocusedOrderShowsItsLinesAndKeepsANewMemo()
        {
            // Fills the list without ticking any order.
            SearchAndTick();
            List.FocusedRowHandle = RowOf("T20261203002");
            // Focusing an order fills the detail grid with its lines, two for T20261203002.
            Assert.Equal(2, Field<GridView>("grdwDetail").RowCount);
            Assert.Equal("buyer_p2", Field<DevExpress.XtraEditors.TextEdit>("txtBuyerId").Text);
            // The new memo box is on the second tab page.
            Field<DevExpress.XtraTab.XtraTabControl>("xtraTabControl1").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>("xtraTabPage2");
            Field<DevExpress.XtraEditors.MemoEdit>("txtMemoNew").Text = "已核对";
            Field<DevExpress.XtraEditors.SimpleButton>("btnSaveMemo").PerformClick();
            // Read back from the server, so the memo was stored and not only shown.
            Assert.Equal("已核对", Order("T20261203002", "内部便签"));
        }

        [Fact]
        public void CancelledMarkLeavesTheOrderUnprinted()
        {
            SearchAndTick("T20261203005");
            // Cancelling the mark on T20261203005 leaves or sets its print state at 0.
            Field<BarButtonItem>("barBtnCanceltheprint").PerformClick();
            Assert.Equal("0", PrintState("T20261203005"));
        }

        [Fact]
        public void OrdersAreMarkedForTheExternalCourierModule()
        {
            SearchAndTick("T20261203003");
            Field<BarButtonItem>("barBtnToOtherPrint").PerformClick();
            // Only the ticked order gets the external-courier flag; the unticked one stays at 0.
            Assert.Equal("1", Order("T20261203003", "外接快递打印"));
            Assert.Equal("0", Order("T20261203002", "外接快递打印"));
        }

        [Fact]
        public void TrackingNumberEditedInTheGridIsSaved()
        {
            SearchAndTick();
            DataGridView grid = Field<DevExpress.XtraGrid.GridControl>("grdOrderList");
            DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "快递单号");
            grid.Rows[RowOf("T20261203001")].Cells[column.Index].Value = "YT3999999999";
            // The save follows the cell edit, so the test polls the server until the new number is
            // there.
            Wait(() => Order("T20261203001", "快递单号") == "YT3999999999");
        }

        [Fact]
        public void TrackingNumbersAreImportedFromAnXlsFile()
        {
            var import = new QualeNo.IntoSingleNumber.VelteLioIntoSingleNumberAidForm();
            import.Show();
            // The sample workbook sits with the test sources under the repository root.
            Field<DevExpress.XtraEditors.ButtonEdit>(import, "btnEditFilePath").Text = Path.Combine(Repo.Root, "tests", "Printing.Tests", "tracking-numbers.xls");
            Field<DevExpress.XtraEditors.SimpleButton>(import, "btnImportandpreview").PerformClick();
            Field<DevExpress.XtraEditors.SimpleButton>(import, "btnImport").PerformClick();
            // The import matched the workbook's number to T20261203001 and saved it on the server.
            Assert.Equal("YT3000000001", Order("T20261203001", "快递单号"));
        }

        [Fact]
        public void ExcelPrintFillsTheTemplateWithTheChosenOrders()
        {
            var dt = new DataTable();
            foreach (string c in new[] { "objid", "订单编号", "快递公司", "快递单号", "快递公司名称" }) dt.Columns.Add(c);
            dt.Rows.Add("1", "T20261203002", "YTO", "YT3000000002", "圆通速递");
            var excel = new QualeNo.ExcelPrint.VelteLioExcelPrintAidForm(dt);
            excel.Show();
            Field<DevExpress.XtraEditors.SimpleButton>(Field<QualeNo.VelteLioExcelPrintUserControl>(excel, "excelPrint1"), "Btn_ExcelPreview").PerformClick();
            // Searches only the top of the temp folder, the working directory; Single fails on
            // zero or several exports.
            string file = Directory.GetFiles(data, "订单打印*.xls").Single();
            Assert.Contains("林二", File.ReadAllText(file));
            Assert.Contains("帆布鞋", File.ReadAllText(file));
        }

        [Fact]
        public void TabsShowThePrintLogTheSummaryAndTheSecondSort()
        {
            SearchAndTick("T20261203002", "T20261203003");
            // Marking two orders printed gives the print log its two rows.
            Field<BarButtonItem>("btnRemarkPrint").PerformClick();
            var tabs = Field<DevExpress.XtraTab.XtraTabControl>("xtraTabControl1");
            tabs.SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>("xtraTabPage3");
            // The tab pages load their data in this click handler, so it is called after each page
            // change.
            Call("xtraTabControl1_Click");
            Assert.Equal(2, Field<GridView>("grvPrintLogList").RowCount);
            // Limits the following search, and so the summary and second sort, to one warehouse.
            Field<VelteLioPrintQueryUserControl>("UCQuery").cboWarehouse.Text = "主仓库";
            SearchAndTick("T20261203002", "T20261203003");
            tabs.SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>("xtraTabPage4");
            Call("xtraTabControl1_Click");
            Assert.Equal(2, Field<GridView>("grvSummaryList").RowCount);
            tabs.SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>("xtraTabPage5");
            Call("xtraTabControl1_Click");
            Assert.Equal(3, Field<GridView>("grvSecondarysortingList").RowCount);
        }

        [Fact]
        public void SelectAllTicksEveryListedOrder()
        {
            SearchAndTick();
            Field<BarButtonItem>("barBtnSelect1").PerformClick();
            // The cell holds a boxed bool, so it is compared with true as an object.
            Assert.All(Enumerable.Range(0, List.RowCount), i => Assert.Equal(true, List.GetRowCellValue(i, "选择")));
        }

        [Fact]
        public void SavedQuerySchemeFiltersTheSearch()
        {
            var config = new QueryConfigAidForm("查询配置");
            config.Show();
            config.txtName.Text = "林姓收货人";
            // The scheme holds one condition on 收货人 with 包含 and the text 林.
            QualeNo.UserControls.QueryUserControl condition = config.AddCondition();
            condition.SetCondition("收货人");
            condition.SetHandle("包含");
            condition.SetText("林");
            config.SaveProgram();
            VelteLioPrintQueryUserControl query = Field<VelteLioPrintQueryUserControl>("UCQuery");
            // After the scheme is saved, the query control reloads its list so the new scheme can
            // be chosen.
            query.SelectAllList();
            query.cboProgram.SelectedIndex = query.cboProgram.FindStringExact("林姓收货人");
            SearchAndTick();
            // Only T20261203002 among the seeded orders passes the scheme.
            Assert.Equal(new[] { "T20261203002" }, Enumerable.Range(0, List.RowCount).Select(i => List.GetRowCellValue(i, "订单编号").ToString()));
        }

        [Fact]
        public void SortingListHoldsTheLastPrintedBatch()
        {
            DownloadTemplate("KD_YTO", "TestPrinter");
            SearchAndTick("T20261203002");
            Field<BarButtonItem>("barBtnExpressasingle").PerformClick();
            // Opened after printing, it lists the products of the batch just printed, P002 and
            // P003 for T20261203002.
            var sorting = new VelteLioSortingListAidForm();
            sorting.Show();
            Assert.Equal(new[] { "P002", "P003" }, ((DataTable)sorting.grdList.DataSource).Rows.Cast<DataRow>().Select(r => r["产品编号"].ToString()));
        }

        [Fact]
        public void PreviewSettingIsKeptForTheNextOpening()
        {
            Field<BarCheckItem>("barChkPrintPre").Checked = true;
            form.Close();
            Open();
            // The reopened tab's check box must be ticked again; Wait allows for the setting being
            // restored while the tab loads.
            Wait(() => Field<BarCheckItem>("barChkPrintPre").Checked);
        }

        [Fact]
        public void UpgradeWithoutTheUpdaterSaysSoAndKeepsRunning()
        {
            Field<ToolStripMenuItem>("订单打印手工升级ToolStripMenuItem").PerformClick();
            // The menu item reports the missing updater executable by name in a message instead of
            // failing.
            Assert.Contains(messages, m => m.Contains("手动更新.exe"));
        }
    }
}
