// Stand-in for DevExpress.XtraTabbedMdi: shows the MDI children of a form as tabs above its MDI
// area, written from the project's call sites. Each child opened (MdiParent = the form) gets a
// tab; choosing a tab activates its child; the close button (or double-click) closes it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraTabbedMdi
{
    /// <summary>The tab of one MDI child form.</summary>
    public class XtraMdiTabPage
    {
        internal XtraMdiTabPage(Form child)
        {
            MdiChild = child;
        }

        public Form MdiChild { get; private set; }

        public string Text { get { return MdiChild.Text; } }
    }

    public class XtraTabbedMdiManager : Component
    {
        private Form m_MdiParent;
        private MdiClient m_Client;
        private Panel m_Strip;
        private TabControl m_Tabs;
        private readonly List<XtraMdiTabPage> m_Pages = new List<XtraMdiTabPage>();
        private bool m_Syncing;

        public XtraTabbedMdiManager() { }

        public XtraTabbedMdiManager(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        /// <summary>The MDI container whose children become tabs (IsMdiContainer is turned on).</summary>
        public Form MdiParent
        {
            get { return m_MdiParent; }
            set
            {
                if (m_MdiParent == value) return;
                m_MdiParent = value;
                // Only a non-null parent is attached, and nothing is ever detached, so setting
                // null (or a new parent) leaves the tab strip and handlers on the old form; in
                // DevExpress, setting MdiParent to null returns that form to plain MDI windows.
                if (value != null) attach(value);
            }
        }

        public IList<XtraMdiTabPage> Pages { get { return m_Pages.AsReadOnly(); } }

        public XtraMdiTabPage SelectedPage
        {
            get { return m_Tabs == null || m_Tabs.SelectedIndex < 0 || m_Tabs.SelectedIndex >= m_Pages.Count ? null : m_Pages[m_Tabs.SelectedIndex]; }
            set { int i = m_Pages.IndexOf(value); if (i >= 0) m_Tabs.SelectedIndex = i; }
        }

        public event EventHandler SelectedPageChanged;

        /// <summary>The MDI area, in the parent's client coordinates.</summary>
        public Rectangle Bounds
        {
            get { return m_Client == null ? Rectangle.Empty : m_Client.ClientRectangle; }
        }

        private void attach(Form parent)
        {
            parent.IsMdiContainer = true;
            foreach (Control c in parent.Controls)
                if (c is MdiClient) m_Client = (MdiClient)c;
            m_Tabs = new TabControl();
            m_Tabs.Dock = DockStyle.Fill;
            m_Tabs.SelectedIndexChanged += delegate
            {
                XtraMdiTabPage page = SelectedPage;
                if (!m_Syncing && page != null) page.MdiChild.Activate();
                if (SelectedPageChanged != null) SelectedPageChanged(this, EventArgs.Empty);
            };
            m_Tabs.MouseDoubleClick += delegate(object s, MouseEventArgs e)
            {
                OnDoubleClick(new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
            };
            Button close = new Button();
            close.Text = "×";
            close.Dock = DockStyle.Right;
            close.Width = 24;
            close.TabStop = false;
            close.Click += delegate { if (SelectedPage != null) SelectedPage.MdiChild.Close(); };
            m_Strip = new Panel();
            m_Strip.Dock = DockStyle.Top;
            m_Strip.Height = 24;
            m_Strip.Visible = false;
            m_Strip.Controls.Add(m_Tabs);
            m_Strip.Controls.Add(close);
            parent.Controls.Add(m_Strip);
            m_Strip.BringToFront();
            m_Client.SendToBack();
            m_Client.ControlAdded += OnMdiClient_ControlAdded;
            m_Client.ControlRemoved += OnMdiClient_ControlRemoved;
            m_Client.Paint += delegate(object s, PaintEventArgs e) { DrawNC(new DXPaintEventArgs(e.Graphics, e.ClipRectangle)); };
            m_Client.Resize += delegate { m_Client.Invalidate(); };
            parent.MdiChildActivate += delegate
            {
                Form child = parent.ActiveMdiChild;
                int i = m_Pages.FindIndex(p => p.MdiChild == child);
                if (i >= 0 && m_Tabs.SelectedIndex != i)
                {
                    m_Syncing = true;
                    m_Tabs.SelectedIndex = i;
                    m_Syncing = false;
                }
            };
        }

        protected virtual void OnMdiClient_ControlAdded(object sender, ControlEventArgs e)
        {
            Form child = e.Control as Form;
            if (child == null || m_Pages.Exists(p => p.MdiChild == child)) return;
            XtraMdiTabPage page = new XtraMdiTabPage(child);
            m_Pages.Add(page);
            TabPage tab = new TabPage(child.Text);
            child.TextChanged += delegate { tab.Text = child.Text; };
            m_Syncing = true;
            m_Tabs.TabPages.Add(tab);
            m_Tabs.SelectedTab = tab;
            m_Syncing = false;
            m_Strip.Visible = true;
            child.WindowState = FormWindowState.Maximized;
        }

        protected virtual void OnMdiClient_ControlRemoved(object sender, ControlEventArgs e)
        {
            int i = m_Pages.FindIndex(p => p.MdiChild == e.Control);
            if (i < 0) return;
            m_Pages.RemoveAt(i);
            m_Syncing = true;
            m_Tabs.TabPages.RemoveAt(i);
            m_Syncing = false;
            m_Strip.Visible = m_Pages.Count > 0;
            if (SelectedPage != null) SelectedPage.MdiChild.Activate();
            ProcessNC();
        }

        /// <summary>True while no tab is open and the MDI area is drawn empty.</summary>
        protected bool GetDrawEmptyPageClient()
        {
            return m_Pages.Count == 0;
        }

        /// <summary>Redraws the MDI area.</summary>
        protected void ProcessNC()
        {
            if (m_Client != null) m_Client.Invalidate();
        }

        /// <summary>Draws the MDI area behind the children; the default leaves it as it is.</summary>
        protected virtual void DrawNC(DXPaintEventArgs e)
        {
        }

        protected virtual void OnDoubleClick(DXMouseEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Strip != null) m_Strip.Dispose();
            base.Dispose(disposing);
        }
    }
}
