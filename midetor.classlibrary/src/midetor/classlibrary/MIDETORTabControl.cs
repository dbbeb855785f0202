/*
 * Wraps a DevExpress tab control so that pages can be found and selected by a name that ignores
 * case. SelectTab relies on IndexOfKey for the lookup. The tab header is hidden whenever exactly
 * one page is present.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress;
using DevExpress.XtraEditors;

namespace midetor.classlibrary
{
    public class MIDETORTabControl : DevExpress.XtraTab.XtraTabControl
    {
        private System.ComponentModel.IContainer components = null;


        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            // 
            // MIDETORTabControl
            // 
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
       }
        public MIDETORTabControl()
        {
            InitializeComponent();
        }

        public int IndexOfKey(string key)
        {
            for (int i = 0; i < TabPages.Count; i++)
            {
                // The comparison ignores case, so "Main" matches a page named "main". When names
                // repeat, the lowest index wins.
                if (string.Compare(TabPages[i].Name, key, true) == 0)
                    return i;
            }
            // -1 means no page matched, and SelectTab checks for it.
            return -1;
        }

        /// <summary>
        /// Throws InvalidCastException if the selected page is not a MIDETORTabPage, and yields
        /// null when no page is selected.
        /// </summary>
        public MIDETORTabPage SelectedTab { get{ return (MIDETORTabPage)SelectedTabPage; } set { SelectedTabPage = value; } }
        public int SelectedIndex { get { return SelectedTabPageIndex; } set { SelectedTabPageIndex = value; } }

        public void SelectTab(string name)
        {
            int index = IndexOfKey(name);
            // An unknown name leaves the current selection unchanged instead of throwing.
            if (index != -1)
            {
                SelectedTabPageIndex = index;
            }
        }
        protected override void OnTagPagesCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            // With zero or two or more pages the header shows. With a single page it is hidden.
            if (TabPages.Count != 1)
            {
                ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            }
            else
            {
                ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            }
            base.OnTagPagesCollectionChanged(sender, e);
        }
      protected override void OnTabPageAdded(DevExpress.XtraTab.XtraTabPage page)
        {
            base.OnTabPageAdded(page);
        }
        protected override void OnTabPageRemoved(DevExpress.XtraTab.XtraTabPage page)
        {
            base.OnTabPageRemoved(page);
        }
    }
}
