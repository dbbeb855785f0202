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

        /// <summary>Kept: there are no margins to warn of.</summary>
        public bool ShowMarginsWarning { get; set; }
    }

    /// <summary>One page of a created document: its lines of text, and the printer of its document.</summary>
    public class Page
    {
        private readonly StringBuilder m_Text = new StringBuilder();

        internal string PrinterName;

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

        private readonly PrintingSystem m_PrintingSystem = new PrintingSystem();

        /// <summary>Raised for the designer's property list; the text designer here lists no properties.</summary>
        public static event DevExpress.XtraReports.UserDesigner.FilterControlPropertiesEventHandler FilterControlProperties;

        public string Name { get; set; }
        /// <summary>Kept: printing here shows no status dialog.</summary>
        public bool ShowPrintStatusDialog { get; set; }
        public PrintingSystem PrintingSystem { get { return m_PrintingSystem; } }
        public string PrinterName { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public PageList Pages { get { return m_Pages; } }

        /// <summary>The file the layout was loaded from (the designer saves to it).</summary>
        internal string LayoutFile;

        public void LoadLayout(string fileName)
        {
            Layout = File.ReadAllText(fileName, Encoding.UTF8);
            LayoutFile = fileName;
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
                    page.PrinterName = PrinterName;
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
                page.PrinterName = PrinterName;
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

        /// <summary>
        /// Prints to the printer PrinterName (else the one of the pages' document): a file in its
        /// folder under PrintingSystem.PrintFolder.
        /// </summary>
        public void Print()
        {
            string printer = !string.IsNullOrEmpty(PrinterName) ? PrinterName : m_Pages.Count > 0 && !string.IsNullOrEmpty(m_Pages[0].PrinterName) ? m_Pages[0].PrinterName : "default";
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

    public enum ReportCommand
    {
        None, OpenFile, SaveFile, SaveFileAs, SaveAll, Closing, NewReport, NewReportWizard, Exit,
        ShowHTMLViewTab, ShowScriptsTab, ShowTabbedInterface, ShowWindowInterface, MdiCascade, MdiTileHorizontal, MdiTileVertical,
        Open, Pagesetup, Copy, Paste, Duplicate, Remove, SubBandEdit, SubBandRemove, ToTall, Holizontal, Zoom, FullBar,
        Parameters, DefaultFont, FormatStyle, ViewOutPut, Preview
    }

    public enum CommandVisibility { None, Verb, Toolbar, All }

    public enum DesignDockPanelType { FieldList, PropertyGrid, ReportExplorer, ToolBox, GroupAndSort, ErrorList }

    /// <summary>The properties the designer lists for Control; handlers remove the ones to hide.</summary>
    public class FilterControlPropertiesEventArgs : EventArgs
    {
        public FilterControlPropertiesEventArgs(object control, System.Collections.IDictionary properties)
        {
            Control = control;
            Properties = properties;
        }

        public object Control { get; private set; }
        public System.Collections.IDictionary Properties { get; private set; }
    }

    public delegate void FilterControlPropertiesEventHandler(object sender, FilterControlPropertiesEventArgs e);

    public class DesignDockPanel : DevExpress.XtraBars.Docking.DockPanel { }
    public class ReportExplorerDockPanel : DesignDockPanel { }
    public class ErrorListDockPanel : DesignDockPanel { }
    public class GroupAndSortDockPanel : DesignDockPanel { }
    public class FieldListDockPanel : DesignDockPanel
    {
        public bool ShowParametersNode { get; set; }
    }

    /// <summary>The designer's side panels by kind.</summary>
    public class XRDesignDockManager
    {
        private readonly System.Collections.Generic.Dictionary<DesignDockPanelType, DesignDockPanel> m_Panels = new System.Collections.Generic.Dictionary<DesignDockPanelType, DesignDockPanel>();

        public XRDesignDockManager()
        {
            m_Panels[DesignDockPanelType.ReportExplorer] = new ReportExplorerDockPanel();
            m_Panels[DesignDockPanelType.ErrorList] = new ErrorListDockPanel();
            m_Panels[DesignDockPanelType.FieldList] = new FieldListDockPanel();
            m_Panels[DesignDockPanelType.GroupAndSort] = new GroupAndSortDockPanel();
            m_Panels[DesignDockPanelType.PropertyGrid] = new DesignDockPanel();
            m_Panels[DesignDockPanelType.ToolBox] = new DesignDockPanel();
        }

        public DesignDockPanel this[DesignDockPanelType type] { get { return m_Panels[type]; } }
    }

    public class DesignToolbar
    {
        public bool Visible { get; set; }
    }

    public class XRDesignBarManager
    {
        private readonly DesignToolbar m_LayoutToolbar = new DesignToolbar();

        public DesignToolbar LayoutToolbar { get { return m_LayoutToolbar; } }
        public bool ShowFullMenusAfterDelay { get; set; }
    }

    /// <summary>Opens reports in the design form's panel.</summary>
    public class XRDesignMdiController
    {
        private readonly XRDesignPanel m_Panel;

        internal XRDesignMdiController(XRDesignPanel panel)
        {
            m_Panel = panel;
        }

        public XRDesignPanel ActiveDesignPanel { get { return m_Panel; } }

        public void OpenReport(XtraReport report)
        {
            m_Panel.OpenReport(report);
        }
    }

    /// <summary>The report designer window: the design panel with a 保存 button (the SaveFile command); closing it sends Closing.</summary>
    public class XRDesignForm : Form
    {
        private readonly XRDesignPanel m_Panel = new XRDesignPanel();
        private readonly XRDesignMdiController m_Controller;
        private readonly XRDesignDockManager m_Dock = new XRDesignDockManager();
        private readonly XRDesignBarManager m_Bars = new XRDesignBarManager();

        public XRDesignForm()
        {
            m_Controller = new XRDesignMdiController(m_Panel);
            Width = 720;
            Height = 560;
            m_Panel.Dock = DockStyle.Fill;
            Button save = new Button();
            save.Text = "保存";
            save.Dock = DockStyle.Top;
            save.Click += delegate { m_Panel.ExecCommand(ReportCommand.SaveFile); };
            Controls.Add(m_Panel);
            Controls.Add(save);
            FormClosing += delegate { if (m_Panel.ReportState == ReportState.Changed) m_Panel.ExecCommand(ReportCommand.Closing); };
        }

        public XRDesignMdiController DesignMdiController { get { return m_Controller; } }
        public XRDesignDockManager DesignDockManager { get { return m_Dock; } }
        public XRDesignBarManager DesignBarManager { get { return m_Bars; } }
    }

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
            Text = report.LayoutFile;
            ReportState = ReportState.Opened;
        }

        public void AddCommandHandler(ICommandHandler handler)
        {
            m_Handlers.Add(handler);
        }

        /// <summary>Kept: the text designer has no menus or toolbars to hide commands from.</summary>
        public void SetCommandVisibility(ReportCommand[] commands, CommandVisibility visibility)
        {
        }

        public void CloseReport()
        {
            m_Report = null;
            m_Box.Text = "";
            ReportState = ReportState.None;
        }

        public void ExecCommand(ReportCommand command)
        {
            bool handled = false;
            foreach (ICommandHandler h in m_Handlers)
                if (h.CanHandleCommand(command)) h.HandleCommand(command, new object[0], ref handled);
        }
    }
}

namespace DevExpress.XtraReports.UserDesigner.Native
{
    // Named by the project's using directives; nothing of it is called yet.
    internal static class NamespaceMark { }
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
