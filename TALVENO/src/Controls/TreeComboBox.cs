/*
 * Wraps a ComboBox and a hidden TreeView into one control whose drop-down is the tree instead of
 * the combo's own list. The tree is filled from a DataTable in DataSource, using objname as each
 * node's key and objjc as its shown text, and optionally objid/parentid to nest rows. Opening the
 * drop-down moves the tree onto the top-level form, positions it under the combo and focuses it;
 * double-click or Enter copies the chosen node back into the combo and closes it. The flag
 * b_Dropdown is the shared open/closed state that every toggle path reads. Text returns the
 * selected objname, not the shown text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;


namespace TALVENO.Controls
{
    public class TreeComboBox : UserControl
    {
        #region 公开事件
        public event EventHandler DropDown;

        public event EventHandler DropDownClosed;

        public event EventHandler SelectedIndexChanged;

        public new event TreeViewCancelEventHandler BeforeExpand;

        public new event TreeViewCancelEventHandler BeforeCollapse;

        public new event TreeViewEventHandler AfterExpand;

        public new event TreeViewEventHandler AfterCollapse; 
        #endregion

        /// <summary>
        /// Lives without a parent while closed and is attached to the top-level form only while
        /// open, so it can draw beyond this control's combo-sized bounds.
        /// </summary>
        TreeView m_TreeView;
        ComboBox m_ComboBox;

        private DataTable _datasource = new DataTable();
        /// <summary>
        /// The objname key of the chosen node; Text returns it.
        /// </summary>
        private string _value = "";
        private int m_MaxDropDownItems = 8;
        /// <summary>
        /// True while the tree is shown; the Enter key, the combo's DropDown event, a double-click
        /// and focus loss all read it to decide between showing and hiding.
        /// </summary>
        private bool b_Dropdown = false;
 

        public TreeComboBox()
        {
            // Layout must follow creation because LayoutControls reads the combo's and tree's
            // sizes.
            InitControls();
            LayoutControls();
        }

        private void InitControls()
        {
            m_ComboBox = new ComboBox();
            m_ComboBox.KeyDown += new KeyEventHandler(m_ComboBox_KeyDown);
            m_ComboBox.DropDown += new EventHandler(m_ComboBox_DropDown);
            m_ComboBox.KeyUp += new KeyEventHandler(m_ComboBox_KeyUp);
            m_ComboBox.Parent = this;
            m_TreeView = new TreeView();
            m_TreeView.Visible = false;
            m_TreeView.DoubleClick += new EventHandler(m_TreeView_DoubleClick);
            m_TreeView.KeyDown += new KeyEventHandler(m_TreeView_KeyDown);
            m_TreeView.LostFocus += new EventHandler(m_TreeView_LostFocus);

            m_TreeView.BeforeExpand += new TreeViewCancelEventHandler(m_TreeView_BeforeExpand);
            m_TreeView.BeforeCollapse += new TreeViewCancelEventHandler(TreeComboBox_BeforeCollapse);
            m_TreeView.AfterExpand += new TreeViewEventHandler(m_TreeView_AfterExpand);
            m_TreeView.AfterCollapse += new TreeViewEventHandler(TreeComboBox_AfterCollapse);
            m_TreeView.Location = new Point(0, 0);
            m_TreeView.Parent = null;

            LostFocus += new EventHandler(TreeComboBox_LostFocus);
            SizeChanged += new EventHandler(TreeComboBox_SizeChanged);
        }

        private void TreeComboBox_SizeChanged(object sender, EventArgs e)
        {
            LayoutControls();
        }

        private void LayoutControls()
        {
            // The control is kept exactly one combo tall, because the tree is drawn on the form
            // rather than inside it. The tree's height fits m_MaxDropDownItems rows of Font.Height
            // + 3 pixels, e.g. a 12-pixel font and 8 items give 15 × 8 = 120.
            this.Height = m_ComboBox.Height;
            m_TreeView.Width = this.Width;
            m_ComboBox.Width = this.Width;
            m_TreeView.Height = (this.Font.Height + 3) * m_MaxDropDownItems;
        }

        private void m_ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (b_Dropdown)
                    HideDropDown();
                else
                    ShowDropDown();
            }
            else if (e.KeyCode == Keys.Down)
            {
                // Down always opens the tree and moves the keyboard into it, whereas Return
                // toggles it.
                ShowDropDown();
                m_TreeView.Focus();
            }
        }

        private void m_ComboBox_DropDown(object sender, EventArgs e)
        {
            // An empty combo is switched to OwnerDrawFixed; either way each native drop-down
            // request toggles the tree panel.
            if (m_ComboBox.Items.Count == 0)
            {
                m_ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            }
            if(b_Dropdown)
                HideDropDown();
            else
                ShowDropDown();
        }

        private void m_ComboBox_KeyUp(object sender, KeyEventArgs e)
        {
            // The empty-text guard matters because FindNode's String.Replace throws on an empty
            // search string. Roots are searched in order and the first match in any subtree wins.
            if (m_ComboBox.Text != "")
            {
                TreeNode fn = null;
                for (int i = 0; i < m_TreeView.Nodes.Count; i++)
                {
                    fn = FindNode(m_TreeView.Nodes[i], m_ComboBox.Text);
                    if (fn != null) { break; }
                }
                if (fn != null) m_TreeView.SelectedNode = fn;
            }
        }

        private void m_TreeView_DoubleClick(object sender, EventArgs e)
        {
            TreeNode tn = m_TreeView.SelectedNode;
            if (tn != null)
            {
                // The combo shows the node's Text, while its Name becomes the value Text returns.
                m_ComboBox.Text = tn.Text;
                _value = tn.Name;
                m_ComboBox.Focus();
                m_ComboBox.SelectionStart = m_ComboBox.Text.Length;
                // The caret is put at the end of the copied text, with a selection length of 3
                // from there.
                m_ComboBox.SelectionLength = 3;
                if (SelectedIndexChanged != null)
                {
                    // Raised with the sender this handler received (the tree), not with this
                    // control.
                    SelectedIndexChanged(sender, e);
                }
            }
            if (b_Dropdown)
            {
                HideDropDown();
            }
        }

        private void m_TreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the tree selects exactly as a double-click does.
                m_TreeView_DoubleClick(sender, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.Back)
            {
                // Backspace returns to the combo with the caret at the end and closes the tree
                // without changing the value.
                m_ComboBox.Focus();
                m_ComboBox.SelectionStart = m_ComboBox.Text.Length;
                m_ComboBox.SelectionLength = 3;
                HideDropDown();
            }
        }

        private void m_TreeView_LostFocus(object sender, EventArgs e)
        {
        }

        private void TreeComboBox_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Each tree expand/collapse event is re-raised with this control as sender; the same
            // args object is passed, so a subscriber setting Cancel cancels the tree's action.
            if (BeforeCollapse != null) BeforeCollapse(this, e);
        }

        private void m_TreeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (AfterExpand != null) AfterExpand(this, e);
        }

        private void m_TreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (BeforeExpand != null) BeforeExpand(this, e);
        }

        private void TreeComboBox_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (AfterCollapse != null) AfterCollapse(this, e);
        }

        private void TreeComboBox_LostFocus(object sender, EventArgs e)
        {
            if (b_Dropdown) HideDropDown();
        }

        private void HideDropDown()
        {
            // DropDownClosed is raised on every call, before the tree is detached, including calls
            // made while the tree is already closed.
            if (DropDownClosed != null) DropDownClosed(this, EventArgs.Empty);
            m_TreeView.Parent = null;
            m_TreeView.Visible = false;
            b_Dropdown = false;
        }
        private void ShowDropDown()
        {
            // Without a parent there is no form to host the tree, so nothing opens.
            if (this.Parent == null) return;
            // (Left, Bottom - 1) is in the parent's client coordinates; the offset between the
            // parent's and the top-level form's client origins, both taken through PointToScreen
            // of the same point, converts it to form coordinates. E.g. origins at screen (300,200)
            // and (100,100) give offset (200,100), so Left 10, Bottom 30 becomes (210,129).
            Point ptTemp = new Point(this.Left, this.Bottom - 1);
            Point ptP = this.Parent.PointToScreen(this.Parent.Location);
            Point ptT = this.TopLevelControl.PointToScreen(this.Parent.Location);
            ptTemp.Offset(ptP.X - ptT.X, ptP.Y - ptT.Y);
            // If the tree would run past the form's bottom it flips above the control; if that
            // goes above the top, its bottom is pinned to the form's bottom instead.
            if (ptTemp.Y + m_TreeView.Height > this.TopLevelControl.ClientRectangle.Height)
            {
                ptTemp.Y -= (this.Height + m_TreeView.Height);
                if (ptTemp.Y < 0)
                {
                    ptTemp.Y = this.TopLevelControl.ClientRectangle.Height - m_TreeView.Height;
                }
            }
            // Overflow to the right is shifted left so the tree's right edge meets the form's
            // edge.
            if (ptTemp.X + m_TreeView.Width > this.TopLevelControl.ClientRectangle.Width)
                ptTemp.X = this.TopLevelControl.ClientRectangle.Width - m_TreeView.Width;
            m_TreeView.Location = ptTemp;
            m_TreeView.Visible = true;
            m_TreeView.Parent = this.TopLevelControl;
            m_TreeView.BringToFront();
            b_Dropdown = true;
            if (DropDown != null) DropDown(this, EventArgs.Empty);
            // Focus goes last so keystrokes reach the tree's Enter/Backspace handling after
            // DropDown subscribers have run.
            m_TreeView.Focus();
        }

        /// <summary>
        /// Recursively adds under pnode every row whose parentid equals objid, ordered by objorder
        /// when that column exists, else by objjc. Each child's subtree is built before the child
        /// is attached.
        /// </summary>
        private void SetTree(TreeNode pnode, string objid)
        {
            DataRow[] rows;
            if (_datasource.Columns.Contains("objorder"))
                rows = _datasource.Select("parentid='" + objid + "'", "objorder asc");
            else
                rows = _datasource.Select("parentid='" + objid + "'", "objjc asc");
            foreach (DataRow row in rows)
            {
                TreeNode tn = new TreeNode();
                tn.Name = row["objname"].ToString();
                tn.Text = row["objjc"].ToString();

                SetTree(tn, row["objid"].ToString());
                pnode.Nodes.Add(tn);
            }
        }

        /// <summary>
        /// Depth-first, parent before children: a node matches when its Text contains strValue,
        /// detected by Replace changing the text. Returns null when nothing in the subtree matches.
        /// </summary>
        private TreeNode FindNode(TreeNode tnParent, string strValue)
        {
            if (tnParent == null) return null;
            if (tnParent.Text.Replace(strValue, "") != tnParent.Text) return tnParent;
            TreeNode tnRet = null;
            foreach (TreeNode tn in tnParent.Nodes)
            {
                tnRet = FindNode(tn, strValue);
                if (tnRet != null) { break; }
            }
            return tnRet;
        }

        /// <summary>
        /// Existing nodes are cleared on every set before the table is loaded. A table without
        /// objname and objjc loads nothing.
        /// </summary>
        public DataTable DataSource
        {
            get { return _datasource; }
            set
            {
                _datasource = value;
                this.m_TreeView.Nodes.Clear();
                if (_datasource.Columns.Contains("objname")
                    && _datasource.Columns.Contains("objjc"))
                {
                    // With objid and parentid, rows whose parentid is 0 become roots and SetTree
                    // nests the rest; otherwise every row becomes a flat root node keyed by
                    // objname.
                    if (_datasource.Columns.Contains("objid") && _datasource.Columns.Contains("parentid"))
                    {
                        DataRow[] rows;
                        if (_datasource.Columns.Contains("objorder"))
                            rows = _datasource.Select("parentid=0", "objorder asc");
                        else
                            rows = _datasource.Select("parentid=0", "objjc asc");
                        foreach (DataRow row in rows)
                        {
                            TreeNode pnode = new TreeNode();
                            pnode.Name = row["objname"].ToString();
                            pnode.Text = row["objjc"].ToString();

                            SetTree(pnode, row["objid"].ToString());
                            this.m_TreeView.Nodes.Add(pnode);
                        }
                    }
                    else
                    {
                        foreach (DataRow row in _datasource.Rows)
                        {
                            this.m_TreeView.Nodes.Add(row["objname"].ToString(), row["objjc"].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the tree's live collection, so changes made through it appear in the drop-down
        /// directly.
        /// </summary>
        public TreeNodeCollection Nodes
        {
            get { return this.m_TreeView.Nodes; }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                // Layout is rerun because the tree's height is derived from Font.Height.
                this.m_ComboBox.Font = value;
                this.m_TreeView.Font = value;
                LayoutControls();
            }
        }

        /// <summary>
        /// Only a setter is given, and it hides the base Size; layout is also recalculated on any
        /// size change.
        /// </summary>
        public new Size Size
        {
            set
            {
                base.Size = value;
                LayoutControls();
            }
        }

        public override string Text
        {
            get
            {
                // Returns the stored objname key, not the combo's displayed text.
                return _value;
            }
            set
            {
                // The value is placed into the filter expression with quotes doubled.
                DataRow[] rows = _datasource.Columns.Contains("objname") ? _datasource.Select("objname='" + (value ?? "").Replace("'", "''") + "'") : new DataRow[0];
                if (rows.Length > 0 && _datasource.Columns.Contains("objjc"))
                {
                    // On a match the combo shows the first matching row's objjc; on no match, or
                    // when objname or objjc is missing, both value and display are cleared. The
                    // tree's selection is not changed.
                    m_ComboBox.Text = rows[0]["objjc"].ToString();
                    _value = value;
                }
                else
                {
                    _value = "";
                    m_ComboBox.Text = "";
                }
            }
        }

        /// <summary>
        /// These four pass straight through to the tree's drawing options.
        /// </summary>
        public bool ShowLines
        {
            get { return this.m_TreeView.ShowLines; }
            set { this.m_TreeView.ShowLines = value; }
        }

        public bool ShowPlusMinus
        {
            get { return this.m_TreeView.ShowPlusMinus; }
            set { this.m_TreeView.ShowPlusMinus = value; }
        }

        public bool ShowRootLines
        {
            get { return this.m_TreeView.ShowRootLines; }
            set { this.m_TreeView.ShowRootLines = value; }
        }

        public bool ShowNodeToolTips
        {
            get { return this.m_TreeView.ShowNodeToolTips; }
            set { this.m_TreeView.ShowNodeToolTips = value; }
        }

        public TreeNode SelectedNode
        {
            get { return this.m_TreeView.SelectedNode; }
            set
            {
                this.m_TreeView.SelectedNode = value;
                // This passes the node's stored name into Text, which looks it up by objname.
                if (value != null) Text = value.Name;
            }
        }
        public int MaxDropDownItems
        {
            get { return this.m_MaxDropDownItems; }
            set
            {
                if (m_MaxDropDownItems != value)
                {
                    m_MaxDropDownItems = value;
                    // Runs only when the value changes and sizes the tree as combo height × value,
                    // e.g. 21 × 10 = 210; the next LayoutControls from a resize or font change
                    // recomputes it from font height.
                    m_TreeView.Height = m_ComboBox.Height * value;
                }
            }
        }
        /// <summary>
        /// Sets the name and a 291×279 size inside a suspended layout; the Size assignment goes
        /// through the hiding setter, so LayoutControls then forces the height back to the combo's.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TreeComboBox
            // 
            this.Name = "TreeComboBox";
            this.Size = new System.Drawing.Size(291, 279);
            this.ResumeLayout(false);

        }
    }
}
