/*
 * Builds the form controls a module's form uses and checks them only through what they report.
 * Most tests put the controls on a real Form and show it, then drive them as a user would: they
 * set Text, click named child buttons reached through Find, or pump messages with
 * Application.DoEvents. Areas gives the code-list, filter, radio and selector tests one shared
 * two-level code table. Some tests change static state (Utility.ConfigUser,
 * MIDETORConfig.Login_Usr, PingnetCtrl.ReferenceHost, the thread culture). They use GUID-made user
 * names so that settings saved by other runs are not read back.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTabbedMdi;
using Enterprise.Tests;
using midetor.classlibrary;
using midetor.classlibrary.BASC;
using midetor.classlibrary.chart;
using MIDETORPublic;
using Xunit;

namespace Controls.Tests
{
    /// <summary>013's controls as a module's form uses them (run under Xvfb).</summary>
    public class ControlsTests
    {
        /// <summary>
        /// Two roots (objid 1 and 3, parentid 0), each with one child: 2 under 1 and 4 under 3.
        /// objname holds the code and objjc the name shown for it, so code SH shows 上海. Each call
        /// builds a new table, so a control that changes its table cannot affect another test.
        /// </summary>
        static DataTable Areas()
        {
            DataTable t = new DataTable("areas");
            t.Columns.Add("objid", typeof(int));
            t.Columns.Add("parentid", typeof(int));
            t.Columns.Add("objname");
            t.Columns.Add("objjc");
            // Row order is the tree order the selector test indexes by: root 0 is HD with child
            // SH, and root 1 is HN with child GZ.
            t.Rows.Add(1, 0, "HD", "华东");
            t.Rows.Add(2, 1, "SH", "上海");
            t.Rows.Add(3, 0, "HN", "华南");
            t.Rows.Add(4, 3, "GZ", "广州");
            return t;
        }

        /// <summary>
        /// Searches all descendants, not only direct children, and takes the first match. An empty
        /// result throws IndexOutOfRangeException, and a control of another type throws
        /// InvalidCastException, so a renamed child fails the test at once.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Each input type: required and empty fails (or warns), filled in passes.</summary>
        [Fact]
        public void EachInputValidatesItsValue()
        {
            using (Form f = new Form())
            {
                // Each case gives a control, an action that fills it and the result expected while
                // it is required and still empty. Most expect InValidate; the code list, the code
                // filter and the picture box only warn.
                var cases = new Tuple<Control, Action<Control>, ValidatedType>[]
                {
                    Tuple.Create((Control)new BASC_TEXTBOX(50, null), (Action<Control>)(c => c.Text = "张三"), ValidatedType.InValidate),
                    Tuple.Create((Control)new BASC_TEXTAREA(50, null), (Action<Control>)(c => c.Text = "a"), ValidatedType.InValidate),
                    Tuple.Create((Control)new BASC_RICHTEXT(50, null), (Action<Control>)(c => c.Text = "a\nb"), ValidatedType.InValidate),
                    Tuple.Create((Control)new BASC_LABEL(50, null), (Action<Control>)(c => c.Text = "a"), ValidatedType.InValidate),
                    Tuple.Create((Control)new BASC_LINKLABEL(50, null), (Action<Control>)(c => c.Text = "帮助{**}http://127.0.0.1/"), ValidatedType.InValidate),
                    Tuple.Create((Control)new BASC_SMSTextBox(50, null), (Action<Control>)(c => c.Text = "短信"), ValidatedType.InValidate),
                    Tuple.Create((Control)new BASC_USBDogKey(20, null), (Action<Control>)(c => c.Text = "K1"), ValidatedType.InValidate),
                    Tuple.Create((Control)new SYSC_BUTTON(50, null), (Action<Control>)(c => c.Text = "OK"), ValidatedType.InValidate),
                    Tuple.Create((Control)new BASC_CODELIST(100, Areas()), (Action<Control>)(c => c.Text = "SH"), ValidatedType.Warning),
                    Tuple.Create((Control)new BASC_CODSLIST(100, Areas()), (Action<Control>)(c => c.Text = "SH,GZ"), ValidatedType.InValidate),
                    Tuple.Create((Control)new Base_CodeFilter("", 100, Areas()), (Action<Control>)(c => c.Text = "SH"), ValidatedType.Warning),
                    Tuple.Create((Control)new MIDETORRadioGroup(0, Areas()), (Action<Control>)(c => c.Text = "SH"), ValidatedType.InValidate),
                    Tuple.Create((Control)new BASC_PICBOX(50, null), (Action<Control>)(c => ((PictureBox)c).Image = new Bitmap(4, 4)), ValidatedType.Warning),
                };
                f.Show();
                foreach (var k in cases)
                {
                    // The cast to IValidateable throws for a control that does not implement it.
                    // The assertion messages name the type, so a failure shows which case broke.
                    f.Controls.Add(k.Item1);
                    IValidateable v = (IValidateable)k.Item1;
                    v.Mustable = true;
                    Assert.True(k.Item3 == v.PerformValidate(), k.Item1.GetType().Name + " empty");
                    k.Item2(k.Item1);
                    Assert.True(ValidatedType.Ok == v.PerformValidate(), k.Item1.GetType().Name + " filled");
                }
                // The date box starts with today's date as yyyy-MM-dd text, so it is not empty
                // even though it is required. Eight digits in year-month-day order set EditValue
                // to that day, and text that is not a date fails validation.
                BASC_DATETIME date = new BASC_DATETIME(0, null) { Mustable = true };
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), date.Text);
                date.Text = "20240131";
                Assert.Equal(new DateTime(2024, 1, 31), date.EditValue);
                date.Text = "not a date";
                Assert.Equal(ValidatedType.InValidate, date.PerformValidate());
            }
        }

        [Fact]
        public void NumberInputRejectsWhatIsNotANumber()
        {
            // The number box reports ValidatedWarning and ValidatedError, not Warning and
            // InValidate. Empty and required warns, "12.5" gives Value 12.5m and Ok, "1.2.3" with
            // two points is an error, and a leading minus is accepted ("-3" gives -3m).
            BASC_NUMTEXT num = new BASC_NUMTEXT(20, null) { Mustable = true };
            Assert.Equal(ValidatedType.ValidatedWarning, num.PerformValidate());
            num.Text = "12.5";
            Assert.Equal(12.5m, num.Value);
            Assert.Equal(ValidatedType.Ok, num.PerformValidate());
            num.Text = "1.2.3";
            Assert.Equal(ValidatedType.ValidatedError, num.PerformValidate());
            num.Text = "-3";
            Assert.Equal(-3m, num.Value);
        }

        /// <summary>An unfocused box shows its value formatted, and validating keeps the value.</summary>
        [Fact]
        public void FormattedNumberPassesValidation()
        {
            // Under N2 the text carries group separators and two decimals, such as 1,234.50 in
            // en-US. Validation must read that text back without error and leave Value at 1234.5m.
            BASC_NUMTEXT num = new BASC_NUMTEXT(20, null) { TextFormat = "N2" };
            num.Value = 1234.5m;
            Assert.Equal(ValidatedType.Ok, num.PerformValidate());
            Assert.Equal(1234.5m, num.Value);
        }

        [Fact]
        public void LabelsFollowTheirInput()
        {
            using (Form f = new Form())
            {
                BASC_TEXTBOX box = new BASC_TEXTBOX(120, null) { Location = new Point(100, 50) };
                f.Controls.Add(box);
                // The box sits at x 100 and the label is 60 wide. With lrm_left the label joins
                // the box's parent and ends at x 97, three pixels left of the box, with its text
                // aligned right. The title sits above the box, level with the label's left edge.
                Label label = new Label { Width = 60, Height = 20 }, title = new Label { Height = 16 };
                box.OwnedLabel = label;
                box.OwnedTitle = title;
                box.LabelLayout = LableLayout.lrm_left;
                box.AutoLayoutLabel = true;
                Assert.Same(f, label.Parent);
                Assert.Equal(97, label.Right);
                Assert.Equal(ContentAlignment.MiddleRight, label.TextAlign);
                Assert.True(title.Bottom <= box.Top && title.Left == label.Left);
                // Moving the box to x 200 puts the label's right edge at 197, so the label follows
                // every move. With TOP the label lines up with the box's left edge above it, and
                // the title sits above the label.
                box.Location = new Point(200, 100);
                Assert.Equal(197, label.Right);
                box.LabelLayout = LableLayout.TOP;
                Assert.Equal(box.Left, label.Left);
                Assert.True(label.Bottom <= box.Top && title.Bottom <= label.Top);
            }
        }

        [Fact]
        public void GridExportsShownColumnsInDisplayOrder()
        {
            string dir = Repo.TempDir();
            using (Form f = new Form())
            {
                MIDETORGridControl grid = new MIDETORGridControl { Name = "exportGrid" };
                f.Controls.Add(grid);
                DataTable t = new DataTable();
                t.Columns.Add("code");
                t.Columns.Add("name");
                t.Columns.Add("amount", typeof(decimal));
                // The values test escaping. The comma and quotes in the name must come out in the
                // CSV quoted, with each quote doubled, and "<b>" must be written as &lt;b&gt; in
                // the .xls file, which is checked as HTML table text.
                t.Rows.Add("A1", "x, \"y\"", 1.5m);
                t.Rows.Add("A2", "<b>", 2m);
                grid.DataSource = t;
                f.Show();
                // Hiding code, moving amount to display index 0 and renaming name's caption must
                // give exports with only the shown columns, in display order, headed by captions:
                // "amount,名称". Decimals keep their own text: 1.5m is written 1.5 and 2m is written
                // 2.
                grid.Columns["code"].Visible = false;
                grid.SetDisplayIndex(grid.ColumnIndex("amount"), 0);
                grid.Columns["name"].Caption = "名称";
                Assert.Equal(2, grid.RowCount());

                IOctrl.putout_DataGrid_csv(grid, Path.Combine(dir, "g.csv"));
                IOctrl.putout_DataGrid_Text(grid, Path.Combine(dir, "g.txt"));
                IOctrl.putout_DataGrid_xls(grid, Path.Combine(dir, "g.xls"));
                Assert.Equal(new[] { "amount,名称", "1.5,\"x, \"\"y\"\"\"", "2,<b>" }, File.ReadAllLines(Path.Combine(dir, "g.csv")));
                Assert.Equal("amount\t名称", File.ReadAllLines(Path.Combine(dir, "g.txt"))[0]);
                string xls = File.ReadAllText(Path.Combine(dir, "g.xls"));
                Assert.Contains("<tr><td>2</td><td>&lt;b&gt;</td></tr>", xls);
            }
        }

        [Fact]
        public void GridLayoutIsSavedOnCloseAndRestored()
        {
            // A new config user starts with no saved layout. The first form is disposed at the end
            // of its using block, which counts as the close. A second grid with the same Name and
            // data then reads the layout back through LoadConfig.
            Utility.ConfigUser = "layout" + Guid.NewGuid().ToString("N");
            DataTable t = new DataTable();
            t.Columns.Add("a");
            t.Columns.Add("b");
            using (Form f = new Form())
            {
                MIDETORGridControl grid = new MIDETORGridControl { Name = "layoutGrid" };
                f.Controls.Add(grid);
                grid.DataSource = t;
                f.Show();
                // Three kinds of setting are checked: width, cell colour and column order. Moving
                // b to display index 0 must come back as VisibleIndex 0.
                grid.Columns["a"].Width = 140;
                grid.Columns["b"].AppearanceCell.ForeColor = Color.Red;
                grid.SetDisplayIndex(1, 0);
            }
            using (Form f = new Form())
            {
                MIDETORGridControl grid = new MIDETORGridControl { Name = "layoutGrid" };
                f.Controls.Add(grid);
                grid.DataSource = t;
                grid.LoadConfig();
                Assert.Equal(140, grid.Columns["a"].Width);
                // Colours are compared as ARGB because Color equality also compares the
                // known-color name, so Color.Red and a colour rebuilt with the same ARGB value
                // compare unequal.
                Assert.Equal(Color.Red.ToArgb(), grid.Columns["b"].AppearanceCell.ForeColor.ToArgb());
                Assert.Equal(0, grid.Columns["b"].VisibleIndex);
            }
            // Deletes this throwaway user's whole config folder, together with the layout saved
            // above.
            Directory.Delete(Utility.GetLoginUserConfigPath, true);
        }

        [Fact]
        public void PagerCountsPagesAndMoves()
        {
            using (Form f = new Form())
            {
                WFPC_Pager pager = new WFPC_Pager();
                f.Controls.Add(pager);
                f.Show();
                int changed = 0;
                pager.PageIndexChanged += delegate { changed++; };
                // PageCount rounds up: 25 rows of 10 give 3 pages, 20 give 2 and 0 give 0. With 45
                // rows there are 5 pages.
                pager.RowCount = 25;
                pager.PageSize = 10;
                Assert.Equal(3, pager.PageCount);
                pager.RowCount = 20;
                Assert.Equal(2, pager.PageCount);
                pager.RowCount = 0;
                Assert.Equal(0, pager.PageCount);
                pager.RowCount = 45;
                pager.CurrentPagerIndex = 1;
                // Setting CurrentPagerIndex may itself raise PageIndexChanged, so the counter is
                // reset and only the clicks are counted: two Next clicks and one Last click make
                // 3.
                changed = 0;
                Find<DevExpress.XtraEditors.SimpleButton>(pager, "btnNext").PerformClick();
                Find<DevExpress.XtraEditors.SimpleButton>(pager, "btnNext").PerformClick();
                Assert.Equal(3, pager.CurrentPagerIndex);
                // The label shows page/pages, then the row count: "3/5 45条". On the last page Next
                // is disabled.
                Assert.Equal("3/5 45条", Find<Label>(pager, "lblPagerText").Text);
                Find<DevExpress.XtraEditors.SimpleButton>(pager, "btnLast").PerformClick();
                Assert.Equal(5, pager.CurrentPagerIndex);
                Assert.False(Find<DevExpress.XtraEditors.SimpleButton>(pager, "btnNext").Enabled);
                Assert.Equal(3, changed);
                // Page 9 is beyond the 5 pages, so the pager stays on page 5 and the box is reset
                // to "1". Changing PageSize to 20 gives 3 pages (45/20 rounded up) and returns to
                // page 1.
                Find<TextBox>(pager, "txtToPageIndex").Text = "9";
                Find<DevExpress.XtraEditors.SimpleButton>(pager, "btnGoToPageIndex").PerformClick();
                Assert.Equal(5, pager.CurrentPagerIndex);
                Assert.Equal("1", Find<TextBox>(pager, "txtToPageIndex").Text);
                pager.PageSize = 20;
                Assert.Equal(3, pager.PageCount);
                Assert.Equal(1, pager.CurrentPagerIndex);
            }
        }

        [Fact]
        public void PagerCountsPagesWhereTheDecimalSeparatorIsAComma()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE, whose decimal separator is a comma, 25 rows of 10 must still give 3
            // pages. The finally block restores the culture so that later tests on this thread run
            // in the one they expect.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                WFPC_Pager pager = new WFPC_Pager();
                pager.RowCount = 25;
                pager.PageSize = 10;
                Assert.Equal(3, pager.PageCount);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>The shell's use: module forms opened as MDI children become tabs.</summary>
        [Fact]
        public void ChildFormsOpenAsTabsThatSwitchAndClose()
        {
            using (Form shell = new Form { IsMdiContainer = true })
            {
                // With the manager attached, each MDI child that is shown becomes a page, in the
                // order shown, and the last one shown is selected. DoEvents lets the queued window
                // messages run before the pages are read. Selecting a page activates its child,
                // and closing a child removes its page and selects the remaining one.
                TabbedMdiManager manager = new TabbedMdiManager { MdiParent = shell };
                shell.Show();
                Form a = new Form { Text = "A", MdiParent = shell };
                Form b = new Form { Text = "B", MdiParent = shell };
                a.Show();
                b.Show();
                Application.DoEvents();
                Assert.Equal(new[] { "A", "B" }, manager.Pages.Select(p => p.Text).ToArray());
                Assert.Same(b, manager.SelectedPage.MdiChild);
                manager.SelectedPage = manager.Pages[0];
                Application.DoEvents();
                Assert.Same(a, shell.ActiveMdiChild);
                a.Close();
                Application.DoEvents();
                Assert.Equal(new[] { "B" }, manager.Pages.Select(p => p.Text).ToArray());
                Assert.Same(b, manager.SelectedPage.MdiChild);
            }
        }

        [Fact]
        public void CodeInputsShowNamesAndKeepCodes()
        {
            using (Form f = new Form())
            {
                BASC_CODELIST list = new BASC_CODELIST(100, Areas());
                Base_CodeFilter filter = new Base_CodeFilter("地区", 100, Areas());
                f.Controls.Add(list);
                f.Controls.Add(filter);
                f.Show();
                // Text keeps the code while EditValue shows its name. An unknown code such as XX
                // is kept as it stands in EditValue.
                list.Text = "SH";
                Assert.Equal("上海", list.EditValue);
                Assert.Equal("SH", list.Text);
                list.Text = "XX";
                Assert.Equal("XX", list.EditValue);
                // The filter keeps several codes as entered, and its first line lists their names,
                // each followed by a comma: "上海,广州,".
                filter.Text = "SH,GZ";
                Assert.Equal("SH,GZ", filter.Text);
                Assert.Equal("上海,广州,", filter.Lines[0]);

                // CodeValues GZ pre-checks GZ, the first child of the second root. After SH is
                // checked, moved right and confirmed, SH comes first though it was checked second.
                // The texts are joined without the filter's trailing comma.
                using (frmSelector selector = new frmSelector { DataSource = Areas(), CodeValues = "GZ" })
                {
                    selector.Show();
                    TreeView tree = Find<TreeView>(selector, "tvwAllCodes");
                    Assert.True(tree.Nodes[1].Nodes[0].Checked);
                    tree.Nodes[0].Nodes[0].Checked = true;
                    Find<Button>(selector, "btnToRight").PerformClick();
                    Find<Button>(selector, "btnOK").PerformClick();
                    Assert.Equal("SH,GZ", selector.CodeValues);
                    Assert.Equal("上海,广州", selector.CodeTexts);
                }
            }
        }

        /// <summary>A code list given a code before it was ever entered takes a new value set directly.</summary>
        [Fact]
        public void CodeListTakesAValueBeforeItIsEntered()
        {
            // This list is never shown or added to a form. After code SH has been set, a name set
            // directly through EditValue must stay in place and must not be replaced by the name
            // for SH.
            BASC_CODELIST list = new BASC_CODELIST(100, Areas());
            list.Text = "SH";
            list.EditValue = "广州";
            Assert.Equal("广州", list.EditValue);
        }

        [Fact]
        public void RadioGroupBoundAgainShowsEachOptionOnce()
        {
            // Binding Areas again through DataSoure must leave 4 items, one for each row, not 8.
            MIDETORRadioGroup radio = new MIDETORRadioGroup(0, Areas());
            radio.DataSoure = Areas();
            Assert.Equal(4, radio.Properties.Items.Count);
        }

        [Fact]
        public void TabsAndSplitterBehaveAsTheirWinFormsNamesSay()
        {
            using (Form f = new Form())
            {
                MIDETORTabControl tabs = new MIDETORTabControl();
                MIDETORSplitContainer split = new MIDETORSplitContainer { Size = new Size(400, 300), Orientation = Orientation.Vertical };
                f.Controls.Add(tabs);
                f.Controls.Add(split);
                f.Show();
                // The tab header is hidden while there is a single page and shown once a second
                // page is added. SelectTab finds a page by its text, so "订单" selects index 1.
                tabs.Controls.Add(new MIDETORTabPage("客户"));
                Assert.Equal(DevExpress.Utils.DefaultBoolean.False, tabs.ShowTabHeader);
                tabs.Controls.Add(new MIDETORTabPage("订单"));
                Assert.Equal(DevExpress.Utils.DefaultBoolean.True, tabs.ShowTabHeader);
                tabs.SelectTab("订单");
                Assert.Equal(1, tabs.SelectedIndex);
                Assert.Equal("订单", tabs.SelectedTab.Text);

                // WinForms' Vertical orientation puts the panels side by side, and this control
                // reports that as Horizontal.
                Assert.True(split.Horizontal);
                split.SplitterDistance = 120;
                // Once the splitter is fixed, assigning SplitterDistance does nothing: 200 leaves
                // it at 120. setSplitterPosition still moves it, to 150.
                split.IsSplitterFixed = true;
                split.SplitterDistance = 200;
                Assert.Equal(120, split.SplitterDistance);
                split.setSplitterPosition(150);
                Assert.Equal(150, split.SplitterDistance);
                split.Panel1Collapsed = true;
                // Read through the WinForms SplitContainer type, so the value set on the derived
                // control must reach the base class's property.
                Assert.True(((SplitContainer)split).Panel1Collapsed);
            }
        }

        [Fact]
        public void ChartsPlotTheNumericColumns()
        {
            DataTable t = new DataTable();
            t.Columns.Add("month");
            t.Columns.Add("web", typeof(decimal));
            t.Columns.Add("shop", typeof(int));
            t.Columns.Add("note");
            t.Rows.Add("1月", 10m, 3, "");
            t.Rows.Add("2月", 20m, 4, "");
            t.Rows.Add("总计", 30m, 7, "");
            MIDETORGraphCtrl line = new MIDETORGraphCtrl();
            // An empty string means the chart was drawn. There is one curve for each numeric
            // column (web, shop) in column order, and three rows give two points. A table with no
            // text column for the labels gives a message instead.
            Assert.Equal("", line.Show_LineAny(t, null));
            Assert.Equal(new[] { "web", "shop" }, line.GraphPane.CurveList.Select(c => c.Label.Text).ToArray());
            Assert.Equal(2, line.GraphPane.CurveList[0].Points.Count);
            DataTable numbersOnly = new DataTable();
            numbersOnly.Columns.Add("v", typeof(int));
            Assert.NotEqual("", line.Show_LineAny(numbersOnly, null));

            MIDETORChartControl pie = new MIDETORChartControl();
            // The pie takes its values from web, the first numeric column, and draws on a 3D
            // simple diagram.
            Assert.Equal("", pie.ShowPie(t));
            Assert.Equal("web", pie.Series[0].ValueDataMembers[0]);
            Assert.IsType<DevExpress.XtraCharts.SimpleDiagram3D>(pie.Diagram);
        }

        /// <summary>isDelSum leaves only the total row out of a bar chart; the top @xu.Hao row is left out of a line chart.</summary>
        [Fact]
        public void ChartsLeaveOutTheTotalAndTheLastSequenceRow()
        {
            DataTable t = new DataTable();
            t.Columns.Add("month");
            t.Columns.Add("web", typeof(decimal));
            t.Rows.Add("1月", 10m);
            t.Rows.Add("总计", 30m);
            t.Rows.Add("2月", 20m);
            // With isDelSum the total row in the middle is dropped. The labels are 1月 and 2月, and
            // the second point's X is 2.0, so positions are numbered again after the removal and
            // do not keep 3.
            MIDETORGraphCtrl bar = new MIDETORGraphCtrl { isDelSum = true };
            Assert.Equal("", bar.Show_BarAny(t, null));
            Assert.Equal(new[] { "1月", "2月" }, bar.GraphPane.XAxis.Scale.TextLabels);
            Assert.Equal(2.0, bar.GraphPane.CurveList[0].Points[1].X);

            // @xu.Hao numbers the rows 3, 2, 1 from the top. Of the three rows, only one point
            // remains on the first curve.
            t.Columns.Add("@xu.Hao", typeof(int));
            for (int i = 0; i < 3; i++)
                t.Rows[i]["@xu.Hao"] = 3 - i;
            MIDETORGraphCtrl line = new MIDETORGraphCtrl();
            Assert.Equal("", line.Show_LineAny(t, null));
            Assert.Equal(1, line.GraphPane.CurveList[0].Points.Count);
        }

        /// <summary>The ping indicator, pointed at loopback, shows a good network in its tip.</summary>
        [Fact]
        public void PingIndicatorRatesTheLoopbackServer()
        {
            // Set before the control is made, and pointed at loopback, so the test needs no
            // outside network.
            PingnetCtrl.ReferenceHost = "127.0.0.1";
            using (Form f = new Form())
            {
                PingnetCtrl ping = new PingnetCtrl();
                f.Controls.Add(ping);
                f.Show();
                ping.PingUrl = "http://127.0.0.1/";
                // The tooltip field is private, so it is read by reflection. The loop waits up to
                // 100 × 50 ms, 5 seconds, and pumps messages so the control's updates can run
                // until the tip starts with "网络良好".
                ToolTip tip = (ToolTip)typeof(PingnetCtrl).GetField("m_InnerToolTip", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ping);
                for (int i = 0; i < 100 && !(tip.GetToolTip(ping) ?? "").StartsWith("网络良好"); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.StartsWith("网络良好", tip.GetToolTip(ping));
                ping.Stop();
            }
        }

        [Fact]
        public void SessionKeepsUserDatabaseAndUiSettings()
        {
            // Login_Usr and LoginUsr must give the same user, and the database name must
            // round-trip. A UI style saved under a key for one user reads as "" for another user,
            // so styles are kept per user. Random user names keep values saved by earlier runs
            // out.
            MIDETORConfig.Login_Usr = "u" + Guid.NewGuid().ToString("N");
            MIDETORConfig.setDBname("shop.db1");
            Assert.Equal(MIDETORConfig.Login_Usr, MIDETORConfig.LoginUsr);
            Assert.Equal("shop.db1", MIDETORConfig.getDBname());
            MIDETORConfig.SetReloadXmlUIStyle("Form1_tree", "<a text=\"x\" />", "");
            Assert.Equal("<a text=\"x\" />", MIDETORConfig.GetXmlUIStyleValue("Form1_tree"));
            MIDETORConfig.LoginUsr = "other" + Guid.NewGuid().ToString("N");
            Assert.Equal("", MIDETORConfig.GetXmlUIStyleValue("Form1_tree"));
        }
    }
}
