// Stand-in for DevExpress.XtraTreeList, written from the project's call sites: a tree list whose
// rows nest by KeyFieldName/ParentFieldName.
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; }
    }

    public class TreeList : TreeView
    {
        private readonly TreeListOptionsBehavior m_OptionsBehavior = new TreeListOptionsBehavior();

        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public TreeListOptionsBehavior OptionsBehavior { get { return m_OptionsBehavior; } }
    }
}
