using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace MIDETORPublic
{
    public static partial class IOctrl
    {
        /// <summary>
        /// Hands a link that is not a web or file address (an address for the main program) to
        /// exeName beside this program, started with the link as its argument. Returns the
        /// started process id, or 0 when the link is for the browser or the program is absent.
        /// </summary>
        public static int StartMIDETORExe(string url, string exeName)
        {
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri)
                || uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps
                || uri.Scheme == Uri.UriSchemeFile || uri.Scheme == Uri.UriSchemeFtp)
                return 0;
            string exe = null;
            foreach (string f in Directory.GetFiles(Application.StartupPath))
                if (string.Compare(Path.GetFileName(f), exeName, true) == 0) exe = f;
            if (exe == null) return 0;
            using (Process p = Process.Start(new ProcessStartInfo(exe, "\"" + url + "\"") { UseShellExecute = false }))
                return p.Id;
        }

        /// <summary>Shows a message with an OK button.</summary>
        public static void MsgShow(string msg)
        {
            MessageBox.Show(msg, "提示");
        }

        public static void MsgShow(IWin32Window owner, string msg)
        {
            MessageBox.Show(owner, msg, "提示");
        }

        /// <summary>Asks a yes/no question; the answer is Yes or No.</summary>
        public static DialogResult MessageBoxYesNo(string msg)
        {
            return MessageBoxYesNo(msg, "提示");
        }

        public static DialogResult MessageBoxYesNo(string msg, string caption)
        {
            return MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private static Form busyForm;

        /// <summary>Shows msg in a small window, with the wait cursor, until Busy_Stop.</summary>
        public static void busy_Start(string msg)
        {
            Busy_Stop();
            busyForm = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false, ControlBox = false, ClientSize = new System.Drawing.Size(300, 60) };
            busyForm.Controls.Add(new Label { Text = msg, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
            busyForm.Show();
            busyForm.Refresh();
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>Closes the window busy_Start showed, if any.</summary>
        public static void Busy_Stop()
        {
            if (busyForm != null)
            {
                busyForm.Close();
                busyForm.Dispose();
                busyForm = null;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Opens the address (a web address or a file) with the system's browser command: the shell
        /// on Windows, xdg-open elsewhere (Mono's shell start finds no handler there).
        /// </summary>
        public static void OpenIELink(string url)
        {
            if (string.IsNullOrEmpty(url)) return;
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false }).Dispose();
            else
                Process.Start(url);
        }

        /// <summary>Tells the user msg and, when asked to, opens the folder that holds fileName.</summary>
        public static void OpenFileFolder(string fileName, string msg, Form owner)
        {
            if (MessageBox.Show(owner, msg + "\r\n打开文件所在的文件夹吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                Process.Start(Path.GetDirectoryName(Path.GetFullPath(fileName)));
        }

        /// <summary>The grid's shown columns, in display order, and its rows as tab-separated text.</summary>
        public static void putout_DataGrid_Text(IGrid grid, string fileName)
        {
            File.WriteAllText(fileName, gridText(grid, "\t", s => s), Encoding.UTF8);
        }

        /// <summary>As putout_DataGrid_Text, comma-separated, with fields quoted where needed.</summary>
        public static void putout_DataGrid_csv(IGrid grid, string fileName)
        {
            File.WriteAllText(fileName, gridText(grid, ",", s =>
                s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\""), Encoding.UTF8);
        }

        /// <summary>The grid as an HTML table, which spreadsheet programs open as a sheet (.xls or .htm).</summary>
        public static void putout_DataGrid_xls(IGrid grid, string fileName)
        {
            StringBuilder sb = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body><table border=\"1\">\r\n");
            foreach (string[] row in gridRows(grid))
            {
                sb.Append("<tr>");
                foreach (string cell in row)
                    sb.Append("<td>").Append(WebUtility.HtmlEncode(cell)).Append("</td>");
                sb.Append("</tr>\r\n");
            }
            sb.Append("</table></body></html>");
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }

        static string gridText(IGrid grid, string separator, Func<string, string> field)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string[] row in gridRows(grid))
                sb.Append(string.Join(separator, Array.ConvertAll(row, c => field(c)))).Append("\r\n");
            return sb.ToString();
        }

        /// <summary>The header row of column captions, then one row of cell texts per data row.</summary>
        static System.Collections.Generic.IEnumerable<string[]> gridRows(IGrid grid)
        {
            int count = grid.ColumnCount(true);
            int[] cols = new int[count];
            string[] row = new string[count];
            for (int i = 0; i < count; i++)
            {
                cols[i] = grid.NextVisibleColumn(i);
                row[i] = grid.ColumnText(cols[i]) ?? "";
            }
            yield return row;
            for (int r = 0; r < grid.RowCount(); r++)
            {
                row = new string[count];
                for (int i = 0; i < count; i++)
                    row[i] = Convert.ToString(grid.Value(r, cols[i]));
                yield return row;
            }
        }
    }
}
