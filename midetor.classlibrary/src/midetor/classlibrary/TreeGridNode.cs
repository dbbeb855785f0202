/*
 * Each grid row can hold child nodes and a link to its parent, and its depth is worked out from
 * that parent chain. When a cell is painted, it uses the depth and an image to shift the text
 * right, then draws the image just before the text. The image is the node's own, or else the
 * column's default image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace midetor.classlibrary
{
    /// <summary>A node of a tree shown in a grid: a row with child nodes that expand under it.</summary>
    public class TreeGridNode : DataGridViewRow
    {
        /// <summary>
        /// Nodes returns this list itself, so rows added through it directly get no Parent; only
        /// AddNode sets it.
        /// </summary>
        private readonly System.Collections.Generic.List<TreeGridNode> m_Nodes = new System.Collections.Generic.List<TreeGridNode>();

        public TreeGridNode Parent { get; private set; }
        public bool IsExpanded { get; set; }
        public Image Image { get; set; }

        public System.Collections.Generic.IList<TreeGridNode> Nodes
        {
            get { return m_Nodes; }
        }

        /// <summary>Depth in the tree: 1 for a top node.</summary>
        public int Level
        {
            // Recursive walk up the parent chain: a grandchild of a top node gives 1+1+1 = 3.
            get { return Parent == null ? 1 : Parent.Level + 1; }
        }

        public TreeGridNode AddNode(TreeGridNode node)
        {
            node.Parent = this;
            m_Nodes.Add(node);
            return node;
        }
    }

    /// <summary>The cell of a TreeGridColumn: its text indented by the node level after the node image.</summary>
    public class TreeGridCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            TreeGridNode node = this.OwningRow as TreeGridNode;
            TreeGridColumn column = this.OwningColumn as TreeGridColumn;
            Image image = node != null && node.Image != null ? node.Image : (column != null ? column._defaultNodeImage : null);
            // Example: Level 3 with a 16-pixel image gives (3-1)*16 + 16+4 = 52.
            int indent = (node != null ? node.Level - 1 : 0) * 16 + (image != null ? image.Width + 4 : 0);
            // Only the left padding is replaced, so the text starts after the indent while the
            // other sides keep their style.
            cellStyle.Padding = new Padding(indent, cellStyle.Padding.Top, cellStyle.Padding.Right, cellStyle.Padding.Bottom);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (image != null)
                graphics.DrawImage(image, cellBounds.X + indent - image.Width - 2, cellBounds.Y + (cellBounds.Height - image.Height) / 2);
        }
    }
}
