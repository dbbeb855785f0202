/*
 * Static helpers for the order-printing screens: message boxes, two kinds of per-form overlay
 * panels, row extraction from DevExpress grids, local address lookups and opening files. Each
 * panel kind is tracked in a dictionary keyed by its owning form, so a form has at most one panel
 * of each kind and show and hide calls must pass the same form. The grid helpers accept a
 * DataTable or DataView source and treat a true "选择" cell as a ticked row. They return copies,
 * clones or new tables, so no helper writes to the grid's own table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using QualeNo.View;

namespace QualeNo
{
    /// <summary>
    /// 订单打印的公共方法：提示框、加载面板（两个进度窗体）、表格数据、本机地址
    /// </summary>
    public class MyHelper
    {
        /// <summary>
        /// A form has an entry only while its load panel is shown.
        /// </summary>
        private static readonly Dictionary<Form, VelteLioMyProgressbarAidForm> loadPanels = new Dictionary<Form, VelteLioMyProgressbarAidForm>();
        /// <summary>
        /// An entry may remain after its panel is disposed, so IsDisposed is checked before reuse.
        /// </summary>
        private static readonly Dictionary<Form, VelteLioMyProgressbarAidForm1> statusPanels = new Dictionary<Form, VelteLioMyProgressbarAidForm1>();

        public static void ShowMessage(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowMessage(string title, string msg, string cap)
        {
            // Only the caption "错误" gives the error icon; any other caption gives the information
            // icon.
            MessageBox.Show(msg, title, MessageBoxButtons.OK, cap == "错误" ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示或隐藏盖在窗体上的加载面板。It is shown from this thread: the panel's own display
        /// (a modal loop on a thread it aborts) leaves Mono's other forms disabled and its form list
        /// emptied.
        /// </summary>
        public static void ShowOrHideLoadPanel(bool show, Form form, string text, int x, int y, int w, int h, string title)
        {
            VelteLioMyProgressbarAidForm panel;
            // panel stays null when this form has no load panel.
            loadPanels.TryGetValue(form, out panel);
            if (show)
            {
                // While a panel is shown, a second show for the same form is ignored, new text
                // included.
                if (panel != null) return;
                // The offsets put the panel inside the form. For example, an 800x600 form at
                // (100,100) gets a 784x564 panel at (108,130).
                panel = new VelteLioMyProgressbarAidForm(form.Left + 8, form.Top + 30);
                loadPanels[form] = panel;
                panel.StartPosition = FormStartPosition.Manual;
                panel.Size = new System.Drawing.Size(form.Width - 16, form.Height - 36);
                panel.Text = title;
                // Every label on the panel gets the same text.
                foreach (Control c in panel.Controls) if (c is Label) c.Text = text;
                // Shown modeless with the form as owner, so the caller goes on. Refresh paints the
                // panel at once, before the caller's work keeps the thread busy.
                panel.Show(form);
                panel.Refresh();
            }
            else if (panel != null)
            {
                // The entry is removed first, so a show right after the close creates a new panel.
                loadPanels.Remove(form);
                panel.Close();
            }
        }

        /// <summary>显示（或更新）、隐藏窗体的状态提示框</summary>
        public static void ShowOrHideLoadPanelStatus(bool show, Form form, string title, string text)
        {
            VelteLioMyProgressbarAidForm1 panel;
            statusPanels.TryGetValue(form, out panel);
            if (show)
            {
                // A panel that was closed elsewhere is replaced by a new one.
                if (panel == null || panel.IsDisposed)
                {
                    panel = new VelteLioMyProgressbarAidForm1(form, title, text);
                    statusPanels[form] = panel;
                }
                panel.ShowOrHide(true, title, text);
                panel.Refresh();
            }
            else if (panel != null && !panel.IsDisposed)
            {
                // Closed, not hidden: its watch thread activates it again, which shows it on Mono.
                statusPanels.Remove(form);
                panel.ShowOrHide(false, title, text);
            }
        }

        /// <summary>
        /// Any source other than a DataTable or DataView gives null.
        /// </summary>
        private static DataTable source(GridView view)
        {
            DataTable dt = view.GridControl.DataSource as DataTable;
            if (dt == null)
            {
                DataView dv = view.GridControl.DataSource as DataView;
                dt = dv == null ? null : dv.Table;
            }
            return dt;
        }

        private static bool isChecked(DataRow row, string field)
        {
            // A missing column or DBNull counts as not ticked. Other values go through
            // Convert.ToBoolean, so 1 counts as ticked.
            return row.Table.Columns.Contains(field) && row[field] != DBNull.Value && Convert.ToBoolean(row[field]);
        }

        /// <summary>表格的数据，"选择"列全部设为 blnSelect</summary>
        public static DataTable GetDgvToTable(GridView view, bool blnSelect)
        {
            // CloseEditor posts the cell still being edited, so a box ticked just now is counted.
            view.CloseEditor();
            DataTable dt = source(view);
            if (dt == null) return new DataTable();
            dt = dt.Copy();
            if (dt.Columns.Contains("选择"))
                foreach (DataRow row in dt.Rows) row["选择"] = blnSelect;
            return dt;
        }

        /// <summary>已勾选订单的订单编号</summary>
        public static DataTable GetDgvToTableSelect(GridView view)
        {
            DataTable res = new DataTable();
            res.Columns.Add("订单编号", typeof(string));
            DataTable dt = source(view);
            // Deleted rows are skipped because their current values cannot be read.
            if (dt != null && dt.Columns.Contains("订单编号"))
                foreach (DataRow row in dt.Rows)
                    if (row.RowState != DataRowState.Deleted && isChecked(row, "选择")) res.Rows.Add(row["订单编号"]);
            return res;
        }

        /// <summary>已勾选的订单行（全部列），按表格顺序</summary>
        public static DataTable GetDgvToTableSelectAll(GridView view)
        {
            view.CloseEditor();
            DataTable dt = source(view);
            if (dt == null) return new DataTable();
            DataTable res = dt.Clone();
            // Walks the view rather than the table, so the result follows the view's sort and
            // filter. GetDataRow gives null for rows that have no data row, such as group rows.
            for (int i = 0; i < view.RowCount; i++)
            {
                DataRow row = view.GetDataRow(i);
                if (row != null && isChecked(row, "选择")) res.ImportRow(row);
            }
            return res;
        }

        /// <summary>表格中订单编号在 dt 里的行，勾选</summary>
        public static DataTable GetDgvToTableByLXDH(GridView view, DataTable dt)
        {
            DataTable all = GetDgvToTable(view, false);
            DataTable res = all.Clone();
            // Unnamed: the caller puts it in a DataSet after an unnamed table (named Table1 there).
            res.TableName = "";
            // Each grid row is compared with every row of dt by order number as text, and the
            // break takes it at most once. The result keeps grid order and costs grid rows times
            // dt rows comparisons.
            foreach (DataRow row in all.Rows)
            {
                foreach (DataRow order in dt.Rows)
                {
                    if (order["订单编号"].ToString() == row["订单编号"].ToString())
                    {
                        // Ticks the copy, not the grid's table.
                        if (res.Columns.Contains("选择")) row["选择"] = true;
                        res.ImportRow(row);
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>是否有勾选 field 列的行；dt 为这些行</summary>
        public static bool IsSelected(GridView view, string field, ref DataTable dt)
        {
            view.CloseEditor();
            DataTable all = source(view);
            if (all == null) return false;
            // dt is replaced only when the grid has a table; otherwise the caller's value is left
            // as it was.
            dt = all.Clone();
            foreach (DataRow row in all.Rows)
                if (row.RowState != DataRowState.Deleted && isChecked(row, field)) dt.ImportRow(row);
            return dt.Rows.Count > 0;
        }

        /// <summary>本机连接数据服务器所用的地址</summary>
        public static string SelectPublicIp()
        {
            try
            {
                // Connecting a UDP socket sends no packet. It only makes the system pick the local
                // address used to reach the web service host, which is then read back. Any failure
                // gives an empty string.
                Uri server = new Uri(midetor.classlibrary.MIDETORConfig.WebServiceUrl);
                using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    s.Connect(server.Host, server.Port);
                    return ((IPEndPoint)s.LocalEndPoint).Address.ToString();
                }
            }
            catch
            {
                return "";
            }
        }

        public static string SelectLocalIP()
        {
            try
            {
                // Returns the first IPv4 address of this host; with none, or when the lookup
                // fails, it returns the loopback address.
                foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
                    if (ip.AddressFamily == AddressFamily.InterNetwork) return ip.ToString();
            }
            catch
            {
            }
            return "127.0.0.1";
        }

        public static string SelectHostName()
        {
            return Dns.GetHostName();
        }

        /// <summary>打开文件</summary>
        public static void RunPath(string path)
        {
            try
            {
                // Process.Start opens the path with the program the system associates with it.
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception ex)
            {
                ShowMessage("打开文件[" + path + "]失败：" + ex.Message);
            }
        }

        /// <summary>field 值不重复的行（各取第一行）</summary>
        public DataTable SelectDistinctByField(DataTable dt, string field)
        {
            // Keeps rows in order and takes the first row for each value of field. Values compare
            // as text, so DBNull and an empty string count as the same value.
            DataTable res = dt.Clone();
            List<string> seen = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                string key = row[field].ToString();
                if (seen.Contains(key)) continue;
                seen.Add(key);
                res.ImportRow(row);
            }
            return res;
        }
    }
}
