// Stand-in for DevExpress.XtraBars.Docking, written from the project's call sites: a dock panel
// and whether it shows.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockPanel : Panel
    {
        private DockVisibility m_Visibility = DockVisibility.Visible;

        public DockVisibility Visibility
        {
            get { return m_Visibility; }
            set { m_Visibility = value; Visible = value != DockVisibility.Hidden; }
        }
    }
}
