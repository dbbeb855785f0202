/*
 * A DataGridView text column whose cells are TreeGridCell instances and which keeps a default node
 * image across cloning.
 */
using System.Drawing;
using System.Windows.Forms;

namespace midetor.classlibrary
{
    public class TreeGridColumn : DataGridViewTextBoxColumn
    {
        internal Image _defaultNodeImage;

        public TreeGridColumn()
        {
            this.CellTemplate = new TreeGridCell();
        }

        public override object Clone()
        {
            // base.Clone copies only the base column's state, so the image reference is copied by
            // hand; both columns then share one Image object.
            TreeGridColumn c = (TreeGridColumn)base.Clone();
            c._defaultNodeImage = this._defaultNodeImage;
            return c;
        }

        public Image DefaultNodeImage
        {
            get { return _defaultNodeImage; }
            set { _defaultNodeImage = value; }
        }
   }
}
