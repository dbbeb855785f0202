// Stand-in for DevExpress.XtraReports and DevExpress.XtraPrinting, written from the project's
// call sites. A report template (.repx here) is a plain XML layout of this stand-in's own:
//
//   <Report PagePerRow="true">
//     <Header>text with [field] names</Header>
//     <Detail>a line for each detail row: [field]</Detail>
//     <Footer>...</Footer>
//   </Report>
//
// The rows are the DataMember table of the DataSource (a DataSet or DataTable). With PagePerRow
// each row makes one page: Header and Footer filled from the row, Detail once for each of its
// child rows (the table's first relation), or for the row itself without one. Without it, one
// page holds Header (first row), Detail for every row, then Footer. [field] is the field's value,
// taken from the detail row, else its parent row; other text stays as written. There is no
// printer here: Print writes the pages to a text file in PrintingSystem.PrintFolder (the setting
// DEVEXPRESS_PRINT_FOLDER, else UserData/printer beside the program's folder), in a folder named
// after the printer. ShowPreview shows the pages in a window.
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPrinting
{
    /// <summary>Where printed documents go: the folder the setting names.</summary>
    public class PrintingSystem
    {
        private static string s_PrintFolder;

        public static string PrintFolder
        {
            get
            {
                if (s_PrintFolder == null)
                {
                    s_PrintFolder = Environment.GetEnvironmentVariable("DEVEXPRESS_PRINT_FOLDER");
                    if (string.IsNullOrEmpty(s_PrintFolder))
                        s_PrintFolder = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\')), Path.Combine("UserData", "printer"));
                }
                return s_PrintFolder;
            }
            set { s_PrintFolder = value; }
        }
    }

    /// <summary>One page of a created document: its lines of text.</summary>
    public class Page
    {
        private readonly StringBuilder m_Text = new StringBuilder();

        internal void Append(string text)
        {
            m_Text.Append(text);
            if (text.Length > 0 && !text.EndsWith("\n")) m_Text.AppendLine();
        }

        public override string ToString()
        {
            return m_Text.ToString();
        }
    }

    public class PageList : Collection<Page> { }
}

namespace DevExpress.XtraReports.UI
{
    /// <summary>A report: a layout loaded from a file, bound to data, made into pages, then printed or previewed.</summary>
    public class XtraReport : System.ComponentModel.Component
    {
        private static int s_Printed;
        private readonly PageList m_Pages = new PageList();

        /// <summary>The layout's text as loaded or edited.</summary>
        internal string Layout = "<Report PagePerRow=\"true\">\n  <Header></Header>\n  <Detail></Detail>\n  <Footer></Footer>\n</Report>\n";

        public string PrinterName { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public PageList Pages { get { return m_Pages; } }

        public void LoadLayout(string fileName)
        {
            Layout = File.ReadAllText(fileName, Encoding.UTF8);
        }

        public void SaveLayout(string fileName)
        {
            File.WriteAllText(fileName, Layout, Encoding.UTF8);
        }

        /// <summary>Makes the pages from the layout and the bound rows.</summary>
        public void CreateDocument()
        {
            m_Pages.Clear();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Layout);
            XmlElement root = doc.DocumentElement;
            string header = band(root, "Header"), detail = band(root, "Detail"), footer = band(root, "Footer");
            DataTable table = DataSource as DataTable;
            DataSet ds = DataSource as DataSet;
            if (ds != null) table = string.IsNullOrEmpty(DataMember) ? (ds.Tables.Count > 0 ? ds.Tables[0] : null) : ds.Tables[DataMember];
            if (table == null) return;
            DataRelation relation = table.ChildRelations.Count > 0 ? table.ChildRelations[0] : null;
            if (root.GetAttribute("PagePerRow") == "true")
            {
                foreach (DataRow row in table.Rows)
                {
                    Page page = new Page();
                    page.Append(fill(header, row, null));
                    DataRow[] children = relation == null ? new DataRow[] { row } : row.GetChildRows(relation);
                    foreach (DataRow child in children) page.Append(fill(detail, child, row));
                    page.Append(fill(footer, row, null));
                    m_Pages.Add(page);
                }
            }
            else
            {
                Page page = new Page();
                DataRow first = table.Rows.Count > 0 ? table.Rows[0] : null;
                page.Append(fill(header, first, null));
                foreach (DataRow row in table.Rows) page.Append(fill(detail, row, null));
                page.Append(fill(footer, first, null));
                m_Pages.Add(page);
            }
        }

        private static string band(XmlElement root, string name)
        {
            XmlElement e = root[name];
            return e == null ? "" : e.InnerText.Trim('\r', '\n');
        }

        private static string fill(string text, DataRow row, DataRow parent)
        {
            return Regex.Replace(text, @"\[([^\[\]]+)\]", delegate (Match m)
            {
                string field = m.Groups[1].Value;
                if (row != null && row.Table.Columns.Contains(field)) return Convert.ToString(row[field]);
                if (parent != null && parent.Table.Columns.Contains(field)) return Convert.ToString(parent[field]);
                return m.Value;
            });
        }

        private string documentText()
        {
            if (m_Pages.Count == 0) CreateDocument();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < m_Pages.Count; i++)
            {
                if (i > 0) sb.Append("\f\n");
                sb.Append(m_Pages[i].ToString());
            }
            return sb.ToString();
        }

        /// <summary>Prints to the printer PrinterName: a file in its folder under PrintingSystem.PrintFolder.</summary>
        public void Print()
        {
            string printer = string.IsNullOrEmpty(PrinterName) ? "default" : PrinterName;
            foreach (char c in Path.GetInvalidFileNameChars()) printer = printer.Replace(c, '_');
            string folder = Path.Combine(PrintingSystem.PrintFolder, printer);
            Directory.CreateDirectory(folder);
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + System.Threading.Interlocked.Increment(ref s_Printed) + ".txt";
            File.WriteAllText(Path.Combine(folder, name), documentText(), Encoding.UTF8);
        }

        /// <summary>Shows the pages in a preview window.</summary>
        public void ShowPreview()
        {
            Form preview = new Form();
            preview.Text = "打印预览";
            preview.Width = 640;
            preview.Height = 720;
            TextBox box = new TextBox();
            box.Multiline = true;
            box.ReadOnly = true;
            box.ScrollBars = ScrollBars.Both;
            box.Dock = DockStyle.Fill;
            box.Text = documentText().Replace("\f\n", "\r\n──────── 分页 ────────\r\n").Replace("\r\n", "\n").Replace("\n", "\r\n");
            preview.Controls.Add(box);
            preview.Show();
        }
    }
}

namespace DevExpress.XtraReports.UserDesigner
{
    using DevExpress.XtraReports.UI;

    public enum ReportCommand { None, OpenFile, SaveFile, SaveFileAs, SaveAll, Closing }

    public enum ReportState { None, Opened, Changed, Saved }

    /// <summary>Handles designer commands (here: saving).</summary>
    public interface ICommandHandler
    {
        void HandleCommand(ReportCommand command, object[] args, ref bool handled);
        bool CanHandleCommand(ReportCommand command);
    }

    /// <summary>The report designer: the layout edited as text; ExecCommand hands commands to the handlers.</summary>
    public class XRDesignPanel : Panel
    {
        private readonly TextBox m_Box = new TextBox();
        private readonly Collection<ICommandHandler> m_Handlers = new Collection<ICommandHandler>();
        private XtraReport m_Report;

        public XRDesignPanel()
        {
            m_Box.Multiline = true;
            m_Box.ScrollBars = ScrollBars.Both;
            m_Box.AcceptsReturn = true;
            m_Box.AcceptsTab = true;
            m_Box.WordWrap = false;
            m_Box.Dock = DockStyle.Fill;
            m_Box.TextChanged += delegate
            {
                if (m_Report == null) return;
                m_Report.Layout = m_Box.Text.Replace("\r\n", "\n");
                ReportState = ReportState.Changed;
            };
            Controls.Add(m_Box);
        }

        public XtraReport Report { get { return m_Report; } }
        public ReportState ReportState { get; set; }

        public void OpenReport(XtraReport report)
        {
            m_Report = null;
            m_Box.Text = report.Layout.Replace("\r\n", "\n").Replace("\n", "\r\n");
            m_Report = report;
            ReportState = ReportState.Opened;
        }

        public void AddCommandHandler(ICommandHandler handler)
        {
            m_Handlers.Add(handler);
        }

        public void ExecCommand(ReportCommand command)
        {
            bool handled = false;
            foreach (ICommandHandler h in m_Handlers)
                if (h.CanHandleCommand(command)) h.HandleCommand(command, new object[0], ref handled);
        }
    }
}

namespace DevExpress.XtraReports.Native
{
    // Named by the project's using directives; nothing of it is called yet.
    internal static class NamespaceMark { }
}

namespace DevExpress.XtraReports.Services
{
    // Named by the project's using directives; nothing of it is called yet.
    internal static class NamespaceMark { }
}
