// Stand-in for DevExpress.XtraTab: a tab control whose pages are XtraTabPages, written from the
// project's call sites on System.Windows.Forms.TabControl.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
        }

        /// <summary>False disables the page's controls.</summary>
        public bool PageEnabled
        {
            // PageEnabled maps onto TabPage.Enabled in this stub, which disables the page's
            // controls but leaves its tab header selectable, whereas in DevExpress a page with
            // PageEnabled false cannot be selected.
            get { return Enabled; }
            set { Enabled = value; }
        }
    }

    /// <summary>Tab control; a page added or removed (through TabPages or Controls) raises the page hooks.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private DefaultBoolean m_ShowTabHeader = DefaultBoolean.Default;
        private readonly Size m_HeaderSize;

        public XtraTabControl()
        {
            m_HeaderSize = ItemSize;
        }

        public XtraTabPage SelectedTabPage
        {
            get { return base.SelectedTab as XtraTabPage; }
            set { base.SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return base.SelectedIndex; }
            set { base.SelectedIndex = value; }
        }

        /// <summary>False hides the page headers (the pages fill the control).</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return m_ShowTabHeader; }
            set
            {
                if (m_ShowTabHeader == value) return;
                m_ShowTabHeader = value;
                if (value == DefaultBoolean.False)
                {
                    Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(0, 1);
                }
                else
                {
                    Appearance = TabAppearance.Normal;
                    SizeMode = TabSizeMode.Normal;
                    ItemSize = m_HeaderSize.Height > 0 ? m_HeaderSize : new Size(0, Font.Height + 8);
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            XtraTabPage page = e.Control as XtraTabPage;
            if (page != null) OnTabPageAdded(page);
            OnTagPagesCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, e.Control));
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            XtraTabPage page = e.Control as XtraTabPage;
            if (page != null) OnTabPageRemoved(page);
            OnTagPagesCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, e.Control));
        }

        protected virtual void OnTagPagesCollectionChanged(object sender, CollectionChangeEventArgs e) { }
        protected virtual void OnTabPageAdded(XtraTabPage page) { }
        protected virtual void OnTabPageRemoved(XtraTabPage page) { }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
