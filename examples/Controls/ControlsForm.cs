/*
 * Builds a demonstration form from three groups of controls. The left panel stacks labelled inputs
 * through addInput, with a running y, and then places a ping control, a validate button and a
 * result label below them. The grid and pager on the right show the 45 sample orders ten at a
 * time: the Shown handler sets the pager's counts, and every page change calls showPage, which
 * copies the current slice into a fresh table for the grid. Below them sits a tab control holding
 * a line chart and a pie chart, each filled from Samples.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using midetor.classlibrary;
using midetor.classlibrary.BASC;
using midetor.classlibrary.chart;
using MIDETORPublic;

namespace ControlsExample
{
    /// <summary>013's controls on one form: validated inputs with their labels, the grid with its
    /// export menu and the pager, a line chart, a pie chart and the code selector.</summary>
    public class ControlsForm : Form
    {
        private readonly Panel m_Inputs = new Panel();
        private readonly MIDETORGridControl m_Grid = new MIDETORGridControl();
        private readonly WFPC_Pager m_Pager = new WFPC_Pager();
        private readonly Label m_Result = new Label();
        /// <summary>
        /// Built once and never changed; showPage only copies rows out of it.
        /// </summary>
        private readonly DataTable m_Orders = Samples.Orders(45);

        public ControlsForm()
        {
            Text = "013 controls";
            ClientSize = new Size(1000, 700);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);

            m_Inputs.SetBounds(0, 0, 330, 700);
            Controls.Add(m_Inputs);
            DataTable areas = Samples.Areas();
            // y is the top of the next input, and addInput moves it past each one, so the controls
            // placed after the inputs start at the final y.
            int y = 40;
            BASC_TEXTBOX name = new BASC_TEXTBOX(120, null) { Name = "name", Mustable = true };
            addInput(name, "姓名", ref y);
            BASC_NUMTEXT amount = new BASC_NUMTEXT(120, null) { Name = "amount" };
            addInput(amount, "金额", ref y);
            BASC_DATETIME date = new BASC_DATETIME(120, null) { Name = "date" };
            addInput(date, "日期", ref y);
            BASC_CODELIST area = new BASC_CODELIST(150, areas) { Name = "area", Mustable = true };
            addInput(area, "地区", ref y);
            BASC_CHECKBOX check = new BASC_CHECKBOX(0, null) { Name = "check", Text = "已审核" };
            addInput(check, "审核", ref y);
            Base_CodeFilter filter = new Base_CodeFilter("选择地区", 200, areas) { Name = "filter", Mustable = true };
            addInput(filter, "多选", ref y);
            BASC_USBDogKey key = new BASC_USBDogKey(20, null) { Name = "key", Width = 200 };
            addInput(key, "加密狗", ref y);
            BASC_RICHTEXT memo = new BASC_RICHTEXT(200, null) { Name = "memo", Height = 60 };
            addInput(memo, "备注", ref y);
            Label title = new Label { Text = "订单录入", Font = new Font(Font, FontStyle.Bold) };
            // The title label goes to the name input only through OwnedTitle and is never added to
            // a Controls collection here.
            name.OwnedTitle = title;

            PingnetCtrl.ReferenceHost = "127.0.0.1";
            PingnetCtrl ping = new PingnetCtrl();
            ping.SetBounds(90, y, 60, 20);
            m_Inputs.Controls.Add(ping);
            ping.PingUrl = "http://127.0.0.1/";

            Button validate = new Button { Text = "校验", Name = "validate" };
            validate.SetBounds(170, y, 80, 24);
            // The button reads the panel's inputs at click time, so it reports whatever they hold
            // when clicked.
            validate.Click += delegate { m_Result.Text = ValidateAll(m_Inputs); };
            m_Inputs.Controls.Add(validate);
            m_Result.SetBounds(10, y + 30, 310, 200);
            m_Inputs.Controls.Add(m_Result);

            m_Grid.Name = "orders";
            m_Grid.SetBounds(340, 10, 650, 300);
            Controls.Add(m_Grid);
            m_Pager.SetBounds(340, 315, 650, 26);
            Controls.Add(m_Pager);
            // Each page change rebuilds the grid's table from m_Orders.
            m_Pager.PageIndexChanged += delegate { showPage(); };
            // The pager shows its counts once its window exists.
            Shown += delegate
            {
                m_Pager.RowCount = m_Orders.Rows.Count;
                // With 45 rows and 10 a page, the pages run from 1 to 5, and page 5 holds only
                // five rows.
                m_Pager.PageSize = 10;
                m_Pager.CurrentPagerIndex = 1;
                showPage();
            };

            MIDETORTabControl charts = new MIDETORTabControl();
            charts.SetBounds(340, 350, 650, 340);
            MIDETORTabPage linePage = new MIDETORTabPage("销售趋势");
            MIDETORGraphCtrl line = new MIDETORGraphCtrl { Dock = DockStyle.Fill, Title = "月销售额" };
            linePage.Controls.Add(line);
            // Sales gives one text column of months and two decimal columns, one row per month.
            line.Show_LineAny(Samples.Sales(), null);
            MIDETORTabPage piePage = new MIDETORTabPage("地区占比");
            MIDETORChartControl pie = new MIDETORChartControl { Dock = DockStyle.Fill };
            piePage.Controls.Add(pie);
            pie.ShowPie(Samples.Share());
            charts.TabPages.Add(linePage);
            charts.TabPages.Add(piePage);
            Controls.Add(charts);
        }

        /// <summary>
        /// Places c at x 90 and at the running y, clamps its width to between 150 and 230, adds it
        /// to the panel and gives it a 70-pixel caption label, which fits to the left of x 90.
        /// </summary>
        private void addInput(Control c, string caption, ref int y)
        {
            c.Location = new Point(90, y);
            // For example, the key input set to Width 200 keeps it, while any input narrower than
            // 150 is widened to 150.
            if (c.Width < 150) c.Width = 150;
            if (c.Width > 230) c.Width = 230;
            m_Inputs.Controls.Add(c);
            // A hard cast: any control passed in that does not implement IValidateable throws
            // InvalidCastException here.
            IValidateable v = (IValidateable)c;
            v.OwnedLabel = new Label { Text = caption, Width = 70, Height = 20 };
            v.LabelLayout = LableLayout.lrm_left;
            v.AutoLayoutLabel = true;
            // A 10-pixel gap follows each input, measured from its height after construction, such
            // as the memo's 60.
            y += c.Height + 10;
        }

        private void showPage()
        {
            // The page is floored at 1, so an index of 0 or below still shows the first page.
            int size = m_Pager.PageSize, page = Math.Max(1, m_Pager.CurrentPagerIndex);
            // Clone copies only the columns, so the grid gets a new table that holds just this
            // page's rows.
            DataTable t = m_Orders.Clone();
            // Page 3 with size 10 imports rows 20 to 29; page 5 runs i from 40 to Min(45, 50) =
            // 45, which gives rows 40 to 44.
            for (int i = (page - 1) * size; i < Math.Min(m_Orders.Rows.Count, page * size); i++)
                t.ImportRow(m_Orders.Rows[i]);
            m_Grid.DataSource = t;
        }

        /// <summary>One line per input: its name and what PerformValidate said.</summary>
        public static string ValidateAll(Control container)
        {
            StringBuilder sb = new StringBuilder();
            // Only the container's direct children are checked, and only those that implement
            // IValidateable add a line.
            foreach (Control c in container.Controls)
            {
                IValidateable v = c as IValidateable;
                if (v != null) sb.AppendLine(c.Name + ": " + v.PerformValidate());
            }
            return sb.ToString();
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new ControlsForm());
        }
    }

    /// <summary>The example's data.</summary>
    public static class Samples
    {
        public static DataTable Areas()
        {
            DataTable t = new DataTable("areas");
            t.Columns.Add("objid", typeof(int));
            t.Columns.Add("parentid", typeof(int));
            t.Columns.Add("objname");
            t.Columns.Add("objjc");
            // parentid 0 marks a top-level area, and the other rows point at the objid of their
            // parent, so SH and HZ sit under HD, and GZ and SZ under HN.
            t.Rows.Add(1, 0, "HD", "华东");
            t.Rows.Add(2, 1, "SH", "上海");
            t.Rows.Add(3, 1, "HZ", "杭州");
            t.Rows.Add(4, 0, "HN", "华南");
            t.Rows.Add(5, 4, "GZ", "广州");
            t.Rows.Add(6, 4, "SZ", "深圳");
            return t;
        }

        public static DataTable Orders(int count)
        {
            DataTable t = new DataTable("orders");
            t.Columns.Add("单号");
            t.Columns.Add("客户");
            t.Columns.Add("金额", typeof(decimal));
            t.Columns.Add("WFPCOLOR");
            for (int i = 1; i <= count; i++)
                t.Rows.Add("D" + i.ToString("0000"), "客户" + (i % 7), i * 12.5m, i % 10 == 0 ? "LightGreen" : null);
            return t;
        }

        public static DataTable Sales()
        {
            DataTable t = new DataTable("sales");
            t.Columns.Add("月份");
            t.Columns.Add("线上", typeof(decimal));
            t.Columns.Add("门店", typeof(decimal));
            decimal[] a = { 120, 135, 160, 150, 190, 230 }, b = { 80, 95, 90, 110, 105, 125 };
            // a and b are read in parallel and must be the same length; row i gets the month label
            // i + 1 followed by 月.
            for (int i = 0; i < a.Length; i++) t.Rows.Add((i + 1) + "月", a[i], b[i]);
            return t;
        }

        public static DataTable Share()
        {
            DataTable t = new DataTable("share");
            t.Columns.Add("地区");
            t.Columns.Add("金额", typeof(decimal));
            t.Rows.Add("华东", 420m);
            t.Rows.Add("华南", 310m);
            t.Rows.Add("华北", 180m);
            return t;
        }
    }
}
