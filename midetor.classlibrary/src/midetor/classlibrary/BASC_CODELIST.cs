/*
 * Provides a WinForms code picker on the DevExpress popup edit: the box shows a row's objjc text,
 * while Text reads and writes that row's objname code, kept in m_Value. The popup holds a TreeView
 * (m_DropControlType 0) built from objid/parentid links or a GridControl (1). Each is created
 * lazily and refilled from the DataTable on every ShowPopup, and typing swaps in a ListBoxControl
 * of case-insensitive substring matches. Every commit goes through setEditValue, which mutes the
 * suggestion logic and records m_TextValue. OnLeave compares against that value to accept an exact
 * objjc match, clear on empty text, or revert. The popup container exists only after OnEnter or
 * OnMouseEnter run initContainer, and ClosePopup puts the tree or grid back, so the next open
 * shows it rather than the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;

using MIDETORPublic;

namespace midetor.classlibrary
{
    /// <summary>
    /// 下拉列表型基础数据编码类
    /// </summary>
    public class BASC_CODELIST : PopupContainerEdit, IValidateable, IWFPCtrlApp, IDataCode
    {
        #region 属性
        /// <summary>
        /// Width in pixels of the edge zone that MousePointPosition treats as a resize handle; a
        /// pointer within 5 px of a side picks that side.
        /// </summary>
        private const int Band = 5;             // 移动位置
        /// <summary>
        /// Lower bounds MyMouseMove applies after each step, so dragging one edge past the opposite
        /// one stops at 10 px instead of giving a negative size.
        /// </summary>
        private const int MinWidth = 10;        // 最小宽度
        private const int MinHeight = 10;       // 最小高度
        /// <summary>
        /// Cleared on every focus entry, so only the first click after entering selects the whole
        /// text; later clicks place the caret normally.
        /// </summary>
        private bool m_MouseSelected = false;   // 是否鼠标选择
        /// <summary>
        /// Chooses the popup content: 0 builds the TreeView and 1 the GridControl; ShowPopup and
        /// ClosePopup build or restore nothing for any other value.
        /// </summary>
        private int m_DropControlType = 0;
        /// <summary>
        /// Edit value last written by setEditValue; OnLeave compares EditValue with it to tell
        /// whether the user has typed since the last commit.
        /// </summary>
        private object m_TextValue = null;    //当前显示的文本
        /// <summary>
        /// Gate read by OnEditValueChanged: false until initContainer has built the popup
        /// container, and setEditValue drops it during its own assignment, so programmatic changes
        /// never open the suggestion list.
        /// </summary>
        private bool m_EanbleChanged = false;
        /// <summary>
        /// Code of the committed row (its objname as a string); the Text getter returns this, not
        /// the text shown in the box.
        /// </summary>
        private string m_Value = string.Empty;// 当前编码
        #endregion

        #region 事件

        /// <summary>
        /// Raised after a tree or grid pick is committed by click or Enter, with the tree or grid
        /// as sender; commits from the suggestion list, from OnLeave or from the Text setter do not
        /// raise it.
        /// </summary>
        public event EventHandler SelectedIndexChanged;
        /// <summary>
        /// The four tree events are re-raised by the handlers in the Forward region with this
        /// control as sender.
        /// </summary>
        public event TreeViewCancelEventHandler BeforeExpand;     //在节点展开之前发生
        public event TreeViewCancelEventHandler BeforeCollapse;   //在节点折叠之前发生
        public event TreeViewEventHandler AfterExpand;            //在节点展开之后发生
        public event TreeViewEventHandler AfterCollapse;          //在节点折叠之后发生
        #endregion

        #region 变量定义

        /// <summary>
        /// Rows of codes: objname and objjc are read throughout, while objid, parentid and objorder
        /// shape the tree and are hidden in the grid.
        /// </summary>
        private DataTable m_DataSource = null;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit fProperties;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private System.Windows.Forms.TreeView m_TreeView;
        private DevExpress.XtraGrid.GridControl m_GridControl;
        private ListBoxControl m_ListBoxControl;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public BASC_CODELIST()
        {
            InitializeComponent();
            this.SuspendLayout();

            this.Size = new System.Drawing.Size(100, 21);
            this.ForeColor = Color.Silver;

            this.Properties.PopupControl = this.popupContainerControl1;
            this.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="maxLength"></param>
        /// <param name="DT"></param>
        public BASC_CODELIST(int maxLength, DataTable DT, int dropControlType = 0)
        {
            InitializeComponent();
            this.SuspendLayout();

            // Width is maxLength clamped to 100..255 (40 gives 100, 180 stays 180, 300 gives 255);
            // the height stays 21.
            this.Size = new Size(maxLength < 100 ? 100 : maxLength > 255 ? 255 : maxLength, 21);
            this.ResumeLayout(false);

            // Fixed at construction; the parameterless constructor leaves it at 0, the tree.
            this.m_DropControlType = dropControlType;

            // Only stored here; the tree or grid is filled from it on each ShowPopup.
            this.m_DataSource = DT;
        }

        /// <summary>
        /// 对windows组件控件开放的是否弹出
        /// </summary>
        public bool DroppedDown
        {
            get { return this.IsPopupOpen; }
        }

        #region 绑定数据源

        private void initTreeView()
        {
            // Built once and reused; later opens only refill its nodes in loadDataSourceToTree.
            if (m_TreeView != null) { return; }
            m_TreeView = new System.Windows.Forms.TreeView();
            this.m_TreeView.HideSelection = false;
            this.m_TreeView.LineColor = Color.Empty;
            this.m_TreeView.Location = new System.Drawing.Point(0, 0);
            this.m_TreeView.Name = "m_TreeView";
            this.m_TreeView.Size = new System.Drawing.Size(121, 97);
            this.m_TreeView.TabIndex = 0;

            // These four handlers only forward to this control's events of the same name.
            this.m_TreeView.BeforeCollapse += new TreeViewCancelEventHandler(m_TreeView_BeforeCollapse);
            this.m_TreeView.AfterCollapse += new TreeViewEventHandler(m_TreeView_AfterCollapse);
            this.m_TreeView.BeforeExpand += new TreeViewCancelEventHandler(m_TreeView_BeforeExpand);
            this.m_TreeView.AfterExpand += new TreeViewEventHandler(m_TreeView_AfterExpand);

            // A label click commits the node; KeyDown shares m_DropControl_KeyDown with the grid,
            // so Enter commits the selected node.
            this.m_TreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(m_TreeView_NodeMouseClick);
            this.m_TreeView.KeyDown += new KeyEventHandler(m_DropControl_KeyDown);

            // Docked to fill the popup container, whose size initContainer sets to 200 wide and
            // the screen's working-area height.
            this.popupContainerControl1.Controls.Add(this.m_TreeView);
            this.m_TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        private void initGridControl()
        {
            // Built once and reused; later opens only rebind the table in loadDataSourceToGrid.
            if (this.m_GridControl != null)
            {
                return;
            }
            this.m_GridControl = new DevExpress.XtraGrid.GridControl();
            this.m_GridControl.Location = new Point(0, 0);
            this.m_GridControl.Name = "m_GridControl";
            this.m_GridControl.Size = new System.Drawing.Size(121, 97);
            this.m_GridControl.TabIndex = 0;

            // Any mouse click on the grid commits the focused row through
            // m_GridControl_MouseClick, and Enter does the same through m_DropControl_KeyDown.
            this.m_GridControl.MouseClick += new MouseEventHandler(m_GridControl_MouseClick);
            this.m_GridControl.KeyDown += new KeyEventHandler(m_DropControl_KeyDown);

            this.popupContainerControl1.Controls.Add(this.m_GridControl);
            this.m_GridControl.Dock = System.Windows.Forms.DockStyle.Fill;

            // Makes the default view read-only with no new-item row and user row resizing, and
            // asks it to keep its focused row across updates, since the table is rebound on each
            // open.
            DevExpress.XtraGrid.Views.Grid.GridView mainView = this.m_GridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (mainView != null)
            {
                mainView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
                mainView.OptionsBehavior.KeepFocusedRowOnUpdate = true;
                mainView.OptionsBehavior.Editable = false;
                mainView.OptionsCustomization.AllowRowSizing = true;
            }
        }

        private void initContainer()
        {
            // Returns at once once the container exists, so the repeated calls from OnEnter and
            // OnMouseEnter build it only the first time.
            if (this.popupContainerControl1 != null)
            {
                return;
            }
            this.SuspendLayout();

            this.fProperties = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).BeginInit();
            this.fProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fProperties.Name = "fProperties";
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).EndInit();

            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.popupContainerControl1.Name = "popupContainerControl1";

            // Height follows the working area of the screen that shows this control; the width is
            // fixed at 200.
            int screenHeight = Screen.FromControl(this).WorkingArea.Height;
            this.popupContainerControl1.Size = new System.Drawing.Size(200, screenHeight);
            this.popupContainerControl1.TabIndex = 0;

            // Attaches the freshly created container as the popup and keeps typing enabled in the
            // box.
            this.Properties.PopupControl = this.popupContainerControl1;
            this.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;

            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.ResumeLayout(false);

            // Only from here on may edit-value changes open the suggestion list; before the first
            // enter or hover, OnEditValueChanged shows nothing.
            m_EanbleChanged = true;
        }

        /// <summary>
        /// 加载数据源到Grid
        /// </summary>
        /// <param name="value"></param>
        private void loadDataSourceToGrid(DataTable value)
        {
            // Does nothing until initGridControl has made the grid.
            if (this.m_GridControl == null) { return; }
            // The whole table is bound; the loop below then hides the key columns, so objjc and
            // any extra columns remain visible.
            this.m_GridControl.DataSource = value;
            DevExpress.XtraGrid.Views.Grid.GridView mainView = this.m_GridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (mainView != null)
            {
                DevExpress.XtraGrid.Columns.GridColumn gridColumn_Name = null;
                // Field names are compared in lower case, so ObjName or OBJNAME also match; the
                // objname column is kept in gridColumn_Name for the search below.
                for (int i = 0; i < mainView.Columns.Count; i++)
                {
                    DevExpress.XtraGrid.Columns.GridColumn column = mainView.Columns[i];
                    string fieldName = column.FieldName;
                    if (fieldName != null)
                    {
                        fieldName = fieldName.ToLowerInvariant();
                    }
                    switch (fieldName)
                    {
                        case "objname":
                            gridColumn_Name = column;
                            column.Visible = false;
                            break;
                        case "objid":
                        case "parentid":
                        case "objorder":
                            column.Visible = false;
                            break;
                    }
                }

                // Only when the grid is the popup's current content, the first row whose objname
                // equals m_Value is focused, so reopening highlights the committed code; with no
                // match the focus stays where it was.
                if (this.popupContainerControl1.Contains(m_GridControl))
                {
                    for (int i = 0; i < mainView.RowCount; i++)
                    {
                        object objVlaue = mainView.GetRowCellValue(i, gridColumn_Name);
                        string strValue = null;
                        if (objVlaue != null)
                        {
                            strValue = objVlaue.ToString();
                        }
                        if (string.Compare(m_Value, strValue) == 0)
                        {
                            mainView.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 加载数据源到Tree
        /// </summary>
        /// <param name="value"></param>
        private void loadDataSourceToTree(DataTable value)
        {
            //对TreeView部分支持
            if (this.m_TreeView == null) { return; }
            // Nodes are rebuilt from scratch on every open, so edits to the table appear the next
            // time the popup opens.
            this.m_TreeView.Nodes.Clear();
            // Without both objname and objjc columns the tree stays empty.
            if (this.m_DataSource != null
                && this.m_DataSource.Columns.Contains("objname")
                && this.m_DataSource.Columns.Contains("objjc"))
            {
                // With objid and parentid the rows form a hierarchy; otherwise the else branch
                // builds a flat list.
                if (this.m_DataSource.Columns.Contains("objid")
                    && this.m_DataSource.Columns.Contains("parentid"))
                {
                    DataRow[] subRow;
                    // Siblings are ordered by objorder when that column exists, else by objjc;
                    // setTree applies the same rule at every level.
                    if (this.m_DataSource.Columns.Contains("objorder"))
                    {
                        // Roots are rows whose parentid equals the number 0; rows whose parentid
                        // is null, or names an objid that is not in the table, are never reached.
                        subRow = this.m_DataSource.Select("parentid=0", "objorder asc");//查第一级目录
                    }
                    else
                    {
                        subRow = this.m_DataSource.Select("parentid=0", "objjc asc");//查第一级目录
                    }
                    //根据此目录的objid查找其子目录
                    foreach (DataRow r in subRow)
                    {
                        // The node shows objjc, and its Tag keeps the row so findNode and
                        // setEditValuebyTree can read its objname.
                        TreeNode node = new TreeNode(r["objjc"].ToString());
                        setTree(node, r["objid"].ToString());
                        node.Tag = r;                   //保存每个节点对应的数据行
                        this.m_TreeView.Nodes.Add(node);
                    }
                }
                else
                {

                    // Flat nodes carry only the text and no Tag, so findNode cannot match them,
                    // and picking one commits an empty code.
                    foreach (DataRow r in this.m_DataSource.Rows)
                    {
                        this.m_TreeView.Nodes.Add(r["objjc"].ToString());
                    }
                }
            }
            {
                //初始化选中节点
                if (this.popupContainerControl1.Contains(m_TreeView))
                {
                    // Runs whatever the columns are: it selects the node whose objname equals
                    // m_Value, or clears the selection when findNode returns null.
                    TreeNode node = findNode(this.m_TreeView.Nodes, m_Value);
                    m_TreeView.Focus();
                    this.m_TreeView.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// /查找当前结点的子节点并设置到此结点下
        /// </summary>
        /// <param name="pnode"></param>
        /// <param name="objid"></param>
        /// <returns></returns>
        private void setTree(TreeNode pnode, string objid)
        {
            // A row whose objid is "0" would select the root rows again as its own children and
            // recurse without end, so it gets no children.
            if (objid != "0")
            {
                DataRow[] subRow;
                if (this.m_DataSource.Columns.Contains("objorder"))
                {
                    // Doubling single quotes keeps the literal valid; an objid of O'K becomes the
                    // filter parentid='O''K'.
                    subRow = this.m_DataSource.Select("parentid='" + objid.Replace("'", "''") + "'", "objorder asc");
                }
                else
                {
                    subRow = this.m_DataSource.Select("parentid='" + objid.Replace("'", "''") + "'", "objjc asc");

                }
                // Each child is built down to its leaves first and attached afterwards, so the
                // subtree is complete when added.
                foreach (DataRow subr in subRow)
                {
                    TreeNode node = new TreeNode(subr["objjc"].ToString());
                    setTree(node, subr["objid"].ToString());
                    node.Tag = subr;
                    pnode.Nodes.Add(node);
                }
            }
            return;
        }

        public override void ShowPopup()
        {
            base.ShowPopup();
            // The base opens the popup first; then the chosen control is created if needed and
            // refilled, so it reflects the current table and m_Value on every open.
            switch (this.m_DropControlType)
            {
                case 0:
                    this.initTreeView();
                    this.loadDataSourceToTree(this.m_DataSource);
                    break;
                case 1:
                    this.initGridControl();
                    this.loadDataSourceToGrid(this.m_DataSource);
                    break;
            }
        }


        #endregion

        /// <summary>
        /// 查找当前结点及其子节点的名称
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="objname"></param>
        /// <returns>包括子节点的所有节点</returns>
        private TreeNode findNode(TreeNodeCollection nodes, string value)
        {
            // Searches depth first, parents before children, and returns the first node whose row
            // has objname equal to value; an empty collection or no match gives null, which clears
            // the tree selection.
            if (nodes != null && nodes.Count > 0)
            {
                foreach (TreeNode node in nodes)
                {
                    DataRow r = node.Tag as DataRow;
                    if (r != null && string.Compare(r["objname"].ToString(), value) == 0)
                    {
                        return node;
                    }
                    //查看当前结点下有没有子节点
                    TreeNode tempNode = findNode(node.Nodes, value);
                    if (tempNode != null)
                    {
                        return tempNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 弹出窗口关闭
        /// </summary>
        /// <param name="closeMode"></param>
        protected override void ClosePopup(DevExpress.XtraEditors.PopupCloseMode closeMode)
        {
            // Once closed, the container is emptied and the tree or grid is put back, so the
            // suggestion list shown while typing is not what the next open through the button
            // shows.
            base.ClosePopup(closeMode);
            if (this.popupContainerControl1 != null)
            {
                this.popupContainerControl1.SuspendLayout();
                this.popupContainerControl1.Controls.Clear();
                switch (this.m_DropControlType)
                {
                    case 0:
                        if (this.m_TreeView != null)
                        {
                            this.popupContainerControl1.Controls.Add(this.m_TreeView);
                        }
                        break;
                    case 1:
                        if (m_GridControl != null)
                        {
                            this.popupContainerControl1.Controls.Add(this.m_GridControl);
                        }
                        break;
                }
                this.popupContainerControl1.ResumeLayout();
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            // Each focus entry resets the first-click flag, builds the popup container if it is
            // missing and selects the text.
            this.m_MouseSelected = false;
            this.initContainer();
            this.SelectAll();
            base.OnEnter(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // The first click after entering selects everything; setting the flag lets later
            // clicks place the caret.
            if (!this.m_MouseSelected)
            {
                this.SelectAll();
                this.m_MouseSelected = true;
            }
            base.OnClick(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // Acts only when EditValue differs from the last committed value, which means the user
            // typed since the last commit.
            if (!object.Equals(this.m_TextValue, this.EditValue))
            {
                string strText = "";
                if (this.EditValue != null)
                {
                    strText = this.EditValue.ToString();
                }
                // The typed text must equal an objjc exactly, case included, and the first such
                // row supplies the code; typing a row's full text therefore commits its objname
                // without using the list.
                foreach (DataRow r in this.m_DataSource.Rows)
                {
                    if (object.Equals(r["objjc"].ToString(), strText))
                    {
                        m_Value = r["objname"].ToString();
                        setEditValue(r["objjc"]);
                        return;
                    }
                }
                // Empty text clears the code, while any other unmatched text falls through to the
                // last line.
                if (string.IsNullOrEmpty(strText))
                {
                    m_Value = string.Empty;
                    setEditValue(null);
                    return;
                }
            }
            // Restores the last committed text, so a partial or unknown entry is undone when focus
            // leaves.
            setEditValue(this.m_TextValue);
        }

        /// <summary>
        /// Suppresses the suggestion list for this assignment and records the value as committed.
        /// The flag goes back to its previous state afterwards.
        /// </summary>
        private void setEditValue(object value)
        {
            bool enabled = m_EanbleChanged;
            m_EanbleChanged = false;
            this.EditValue = value;
            // m_TextValue is read back from EditValue, the same property OnLeave compares it with.
            this.m_TextValue = this.EditValue;
            // Restores the previous state instead of setting true, so calls made before
            // initContainer keep the gate closed.
            m_EanbleChanged = enabled;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hovering also builds the container, so it exists before a click on the drop-down
            // button even if the control never had focus.
            this.initContainer();
            base.OnMouseEnter(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {

            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Return:
                    // With the list showing, Enter commits the highlighted suggestion and closes;
                    // with the tree or grid showing, this path only closes, since their own
                    // KeyDown commits when they have focus. SuppressKeyPress stops the Enter from
                    // reaching the editor.
                    if (this.IsPopupOpen)
                    {
                        if (this.popupContainerControl1.Contains(m_ListBoxControl))
                        {
                            setEditValuebyList(m_ListBoxControl.SelectedIndex);
                        }
                        this.ClosePopup();
                        e.SuppressKeyPress = true;
                        return;
                    }
                    // With the popup closed, Enter goes on to the base editor.
                    break;
                // Up and Down move through suggestions while open, or open the tree or grid when closed.
                case System.Windows.Forms.Keys.Down://用来判断是否按下方向键
                    e.Handled = true;
                    changeGuessList(false);
                    break;
                case System.Windows.Forms.Keys.Up:
                    e.Handled = true;
                    changeGuessList(true);
                    break;
                // Right, like any key not listed, reaches the base handler unchanged.
                case System.Windows.Forms.Keys.Right://过滤掉左右键
                    break;
            }
            base.OnKeyDown(e);
        }

        public override void SelectAll()
        {
            // Skipped while the popup is open, so text typed during suggestions is not selected
            // and then replaced by the next keystroke.
            if (!this.IsPopupOpen)
            {
                base.SelectAll();
            }
        }
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            // Each user edit refilters and shows suggestions; setEditValue closes this gate, so
            // commits do not reopen the list.
            if (m_EanbleChanged)
            {
                if (this.popupContainerControl1.Contains(m_ListBoxControl))
                {
                    // With the list already showing, the selection is collapsed so the next
                    // keystroke appends rather than replacing the text.
                    this.SelectionLength = 0;
                }
                showGuess(this.EditValue);
            }
        }
        private void showGuess(object value)
        {
            // Created once; a click on an item commits it through listBoxControl_Click.
            if (m_ListBoxControl == null)
            {
                m_ListBoxControl = new ListBoxControl();
                m_ListBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
                m_ListBoxControl.Click += new EventHandler(listBoxControl_Click);
            }
            searchingList(value);
            // Swaps the list in only when it is not already there, replacing the tree or grid for
            // this open.
            if (!this.popupContainerControl1.Contains(m_ListBoxControl))
            {
                this.popupContainerControl1.Controls.Clear();
                this.popupContainerControl1.Controls.Add(m_ListBoxControl);
            }
            if (!this.IsPopupOpen)
            {
                // Focus returns to the box after opening, so typing continues there.
                this.ShowPopup();
                this.Focus();
            }
        }
        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <param name="strValue"></param>
        private void searchingList(object value)
        {
            // A null value becomes empty, and IndexOf with an empty string returns 0, so clearing
            // the box lists every row.
            string strValue = string.Empty;
            if (value != null)
            {
                strValue = value.ToString();
            }
            this.m_ListBoxControl.Items.Clear();

            foreach (DataRow row in this.m_DataSource.Rows)
            {
                string itemValue = row["objjc"].ToString();
                // Case-insensitive substring match on objjc: "ab" matches "xABy". Items keep the
                // table's row order, each built from the row's objjc and objname.
                if (itemValue.IndexOf(strValue, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    K_V itemData = new K_V(row["objjc"].ToString(), row["objname"].ToString(), null);
                    this.m_ListBoxControl.Items.Add(itemData);
                }
            }
        }

        private void listBoxControl_Click(object sender, EventArgs e)
        {
            //设置模糊查询下列表值和文本框绑定值
            if (this.IsPopupOpen)
            {
                setEditValuebyList(m_ListBoxControl.SelectedIndex);
                this.ClosePopup();
            }
        }

        /// <summary>
        /// 设置文本框内容
        /// </summary>
        /// <param name="index"></param>
        private void setEditValuebyList(int index)
        {
            // An index of -1, or an item of another type, clears both the shown text and the code.
            if (index != -1)
            {
                K_V item = this.m_ListBoxControl.Items[index] as K_V;
                if (item != null)
                {
                    setEditValue(item.Text);
                    m_Value = item.Value;
                }
                else
                {
                    setEditValue(string.Empty);
                    m_Value = string.Empty;
                }
            }
            else
            {
                setEditValue(string.Empty);
                m_Value = string.Empty;
            }
            // Puts the caret after the committed text so typing continues at its end.
            this.SelectionStart = this.EditValue.ToString().Length;
        }

        private void m_TreeView_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            TreeViewHitTestInfo info = m_TreeView.HitTest(e.Location);
            // Only a click on the label text commits; clicks on the expand button or the blank
            // part of a row just expand, collapse or do nothing, and the popup stays open.
            if (node != null && info != null && info.Location == TreeViewHitTestLocations.Label)
            {
                setEditValuebyTree(node);
                this.ClosePopup();
                this.Focus();
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(sender, e);
                }
            }
        }

        private void m_GridControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Uses the grid's focused row, not the clicked point; when no row is focused it
            // returns and the popup stays open.
            if (!setEditValuebyGrid()) { return; }
            this.ClosePopup();
            this.Focus();
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(sender, e);
            }
        }

        private void m_DropControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter inside the tree or grid commits like a click; in the tree a missing selection
            // clears the code, and in the grid a missing focused row leaves the popup open.
            if (e.KeyCode == Keys.Return)
            {
                switch (this.m_DropControlType)
                {
                    case 0:
                        setEditValuebyTree(m_TreeView.SelectedNode);
                        break;
                    case 1:
                        if (!setEditValuebyGrid())
                        {
                            return;
                        }
                        break;
                }
                this.ClosePopup();
                this.Focus();
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(sender, e);
                }
            }
        }

        #region TreeVIew的事件Forward
        /// <summary>
        /// 在节点展开之前发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_TreeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // The same args object is passed on, so a subscriber that sets e.Cancel cancels the
            // tree's expand; only the sender changes to this control.
            if (this.BeforeExpand != null)
            {
                this.BeforeExpand(this, e);
            }
        }

        /// <summary>
        /// 在节点折叠之前发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_TreeView_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            if (this.BeforeCollapse != null)
            {
                this.BeforeCollapse(this, e);
            }
        }

        /// <summary>
        /// 在节点展开之后发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_TreeView_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The After events come once the change is done, so subscribers only observe it.
            if (this.AfterExpand != null)
            {
                this.AfterExpand(this, e);
            }
        }

        /// <summary>
        /// 在节点折叠之后发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_TreeView_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (this.AfterCollapse != null)
            {
                this.AfterCollapse(this, e);
            }
        }


        #endregion

        #region 交互属性

        /// <summary>
        /// up true moves up, false moves down, wrapping at both ends. With 5 items, Down from 4
        /// goes to 0 and Up from 0 or -1 goes to 4. Each move writes the item into the box at once.
        /// </summary>
        private void changeGuessList(bool up)
        {
            // With the popup open, the arrows act only when the container's first control is the
            // list; with the tree or grid showing, they do nothing here.
            if (this.IsPopupOpen)
            {
                Control ctrl = this.Properties.PopupControl.Controls[0];
                if (ctrl is ListBoxControl)
                {
                    ListBoxControl lstCtrl = ctrl as ListBoxControl;
                    if (up)
                    {
                        if (lstCtrl.SelectedIndex > 0)
                        {
                            lstCtrl.SelectedIndex--;
                        }
                        else
                        {
                            lstCtrl.SelectedIndex = lstCtrl.Items.Count - 1;
                        }
                    }
                    else
                    {
                        if (lstCtrl.SelectedIndex == lstCtrl.Items.Count - 1)
                        {
                            lstCtrl.SelectedIndex = 0;
                        }
                        else
                        {
                            lstCtrl.SelectedIndex++;
                        }
                    }
                    setEditValuebyList(lstCtrl.SelectedIndex);
                }
            }
            else
            {
                // With the popup closed, the tree or grid is placed in the container and opened,
                // so Down on a closed box shows the full tree or grid.
                this.popupContainerControl1.Controls.Clear();
                this.popupContainerControl1.Controls.Add(this.m_DropControlType == 1 ? (Control)m_GridControl : m_TreeView);
                this.ShowPopup();
            }
        }

        private void setEditValuebyTree(TreeNode node)
        {
            if (node != null)
            {
                setEditValue(node.Text);
                string value = string.Empty;
                DataRow r = node.Tag as DataRow;
                if (r != null)
                {
                    // Looking up "Objname" by name finds the objname column, because DataTable
                    // column lookup ignores case when no column differs only by case.
                    value = r["Objname"].ToString();
                }
                // setValue here only turns null into an empty string.
                m_Value = setValue(value);
            }
            else
            {
                setEditValue(string.Empty);
                m_Value = string.Empty;
            }
        }

        private bool setEditValuebyGrid()
        {
            // Only reached from the grid's own handlers, so the grid exists.
            DevExpress.XtraGrid.Views.Grid.GridView mainView = this.m_GridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (mainView != null)
            {
                if (mainView.FocusedRowHandle < 0)
                {
                    return false;
                }
                DevExpress.XtraGrid.Columns.GridColumn gridColumnValue = null;
                DevExpress.XtraGrid.Columns.GridColumn gridColumnText = null;
                // Stops once both columns are found; a missing column leaves its variable null.
                for (int i = 0; i < mainView.Columns.Count; i++)
                {
                    DevExpress.XtraGrid.Columns.GridColumn column = mainView.Columns[i];
                    string fieldName = column.FieldName;
                    if (fieldName != null)
                    {
                        fieldName = fieldName.ToLowerInvariant();
                    }
                    switch (fieldName)
                    {
                        case "objname":
                            gridColumnValue = column;
                            break;
                        case "objjc":                            
                            gridColumnText = column;
                            break;
                    }
                    if (gridColumnValue != null && gridColumnText != null)
                    {
                        break;
                    }
                }

                // Reads the focused row's objjc for the box and its objname for the code; null
                // cells become empty strings.
                object objVlaue = mainView.GetRowCellValue(mainView.FocusedRowHandle, gridColumnText);
                string jcText = string.Empty;
                string nameText = string.Empty;
                if (objVlaue != null)
                {
                    jcText = objVlaue.ToString();
                }
                var objValue2 = mainView.GetRowCellValue(mainView.FocusedRowHandle, gridColumnValue);
                if (objValue2 != null)
                {
                    nameText = objValue2.ToString();
                }
                setEditValue(jcText);
                m_Value = setValue(nameText);
            }
            else
            {
                setEditValue(string.Empty);
                m_Value = string.Empty;
            }
            // True also when the view is not a GridView, after clearing; false only when no row is
            // focused.
            return true;
        }

        /// <summary>
        /// Converts to string, returning empty for null.
        /// </summary>
        private string setValue(object objValue)
        {
            if (objValue != null)
            {
                return objValue.ToString();
            }
            return string.Empty;
        }

        public override string Text
        {
            // Returns the committed code, not the text shown in the box.
            get { return this.m_Value; }
            set
            {
                string newValue = string.Empty;
                // Null and empty both become empty.
                if (!string.IsNullOrEmpty(value))
                {
                    newValue = value;
                }
                // Assigning the current code again leaves the box as it is.
                if (this.m_Value != newValue)
                {
                    setTextValue(newValue);
                }
            }
        }

        private void setTextValue(string value)
        {
            if (value == null)
            {
                setEditValue(string.Empty);
                m_Value = string.Empty;
                return;
            }

            if (this.m_DataSource != null
                && this.m_DataSource.Columns.Contains("objname")
                && this.m_DataSource.Columns.Contains("objjc"))
            {
                // convert(objname,'System.String') lets numeric code columns compare as text, and
                // quotes are doubled. With a row objname "01", objjc "Alpha", setting "01" shows
                // Alpha and Text returns "01"; an unknown value is shown and kept as the code
                // unchanged.
                DataRow[] rows = this.m_DataSource.Select("convert(objname, 'System.String')='" + value.Replace("'", "''") + "'");
                if (rows.Length > 0)
                {
                    setEditValue(rows[0]["objjc"]);
                    m_Value = rows[0]["objname"].ToString();
                    return;
                }

            }
            setEditValue(value);
            m_Value = value;
        }

        #endregion

        #region 属性

        /// <summary>
        /// Replacing the table takes effect at the next open, search or leave; the current code and
        /// text are not touched.
        /// </summary>
        public DataTable DataCode
        {
            get { return this.m_DataSource; }
            set { this.m_DataSource = value; }
        }

        #endregion

        #region 重定位

        /// <summary>
        /// moveX/moveY keep the press point for dragging and the left and top edges; sizeX/sizeY
        /// keep the last pointer position for the bottom and right edges.
        /// </summary>
        int moveX, moveY;
        int sizeX, sizeY;

        private enum EnumMousePointPosition
        {
            MouseSizeNone,
            MouseSizeRight,
            MouseSizeLeft,
            MouseSizeBottom,
            MouseSizeTop,
            MouseSizeTopLeft,
            MouseSizeTopRight,
            MouseSizeBottomLeft,
            MouseSizeBottomRight,
            MouseDrag,
        }
        /// <summary>
        /// Set by MyMouseMove while no button is held, then used as it is while the left button is
        /// down, so the zone is the one under the pointer at press time.
        /// </summary>
        EnumMousePointPosition mousePointPosition;

        /// <summary>
        /// Records the press point in control coordinates as the start for both kinds of reference.
        /// </summary>
        private void MyMouseDown(object sender, MouseEventArgs e)
        {
            moveX = e.X;
            moveY = e.Y;

            sizeX = e.X;
            sizeY = e.Y;
        }

        private void MyMouseLeave(object sender, EventArgs e)
        {
            // Leaving the control resets the zone and the cursor.
            mousePointPosition = EnumMousePointPosition.MouseSizeNone;
            this.Cursor = Cursors.Arrow;
        }

        private EnumMousePointPosition MousePointPosition(Size size, MouseEventArgs e)
        {
            // For a 100 by 21 control, (2,10) lies within 5 px of the left only and gives
            // MouseSizeLeft; (98,18) passes both the x > 95 and y > 16 tests and gives
            // MouseSizeBottomRight; (50,10) gives MouseDrag.
            if (e.X >= -Band | e.X <= size.Width | e.Y >= -Band | e.Y <= size.Height)
            {
                if (e.X < Band)
                {
                    if (e.Y < Band) { return EnumMousePointPosition.MouseSizeTopLeft; }//x、y最小
                    else if (e.Y > -Band + size.Height) { return EnumMousePointPosition.MouseSizeBottomLeft; }//x最小,y最大
                    else { return EnumMousePointPosition.MouseSizeLeft; }//x最小
                }
                else if (e.X > -Band + size.Width)
                {
                    if (e.Y < Band) { return EnumMousePointPosition.MouseSizeTopRight; }//x最大,y最小
                    else if (e.Y > -Band + size.Height) { return EnumMousePointPosition.MouseSizeBottomRight; }//x、y最大
                    else { return EnumMousePointPosition.MouseSizeRight; }//x最大
                }
                else
                {
                    if (e.Y < Band) { return EnumMousePointPosition.MouseSizeTop; }//y最小
                    else if (e.Y > -Band + size.Height) { return EnumMousePointPosition.MouseSizeBottom; }//y最大
                    else { return EnumMousePointPosition.MouseDrag; }
                }
            }
            return EnumMousePointPosition.MouseSizeNone;
        }

        private void MyMouseMove(object sender, MouseEventArgs e)
        {
            // Moving and resizing work only when AccessibleName is set; otherwise nothing changes,
            // not even the cursor.
            if (this.AccessibleName == null || this.AccessibleName == "")
            {
                return;
            }
            Control ctrl = this;
            if (e.Button == MouseButtons.Left)
            {
                switch (mousePointPosition)
                {
                    // Moving the control moves its local coordinates with it, so the offset from
                    // the press point is each step's delta: pressed at x=10, pointer at 13, Left
                    // grows by 3 and the pointer is at x=10 again. Bottom and right edges leave
                    // the origin fixed, so they measure from the previous pointer position and
                    // update sizeX/sizeY.
                    case EnumMousePointPosition.MouseDrag:
                        ctrl.Left = ctrl.Left + e.X - moveX;
                        ctrl.Top = ctrl.Top + e.Y - moveY;
                        break;
                    case EnumMousePointPosition.MouseSizeBottom:
                        ctrl.Height = ctrl.Height + e.Y - sizeY;
                        sizeX = e.X;
                        sizeY = e.Y;
                        break;
                    case EnumMousePointPosition.MouseSizeBottomRight:
                        ctrl.Width = ctrl.Width + e.X - sizeX;
                        ctrl.Height = ctrl.Height + e.Y - sizeY;
                        sizeX = e.X;
                        sizeY = e.Y;
                        break;
                    case EnumMousePointPosition.MouseSizeRight:
                        ctrl.Width = ctrl.Width + e.X - sizeX;
                        sizeX = e.X;
                        sizeY = e.Y;
                        break;
                    case EnumMousePointPosition.MouseSizeTop:
                        ctrl.Top = ctrl.Top + (e.Y - moveY);
                        ctrl.Height = ctrl.Height - (e.Y - moveY);
                        break;
                    case EnumMousePointPosition.MouseSizeLeft:
                        ctrl.Left = ctrl.Left + e.X - moveX;
                        ctrl.Width = ctrl.Width - (e.X - moveX);
                        break;
                    case EnumMousePointPosition.MouseSizeBottomLeft:
                        ctrl.Left = ctrl.Left + e.X - moveX;
                        ctrl.Width = ctrl.Width - (e.X - moveX);
                        ctrl.Height = ctrl.Height + e.Y - sizeY;
                        sizeX = e.X;
                        sizeY = e.Y;
                        break;
                    case EnumMousePointPosition.MouseSizeTopRight:
                        ctrl.Top = ctrl.Top + (e.Y - moveY);
                        ctrl.Width = ctrl.Width + (e.X - sizeX);
                        ctrl.Height = ctrl.Height - (e.Y - moveY);
                        sizeX = e.X;
                        sizeY = e.Y;
                        break;
                    case EnumMousePointPosition.MouseSizeTopLeft:
                        ctrl.Left = ctrl.Left + e.X - moveX;
                        ctrl.Top = ctrl.Top + (e.Y - moveY);
                        ctrl.Width = ctrl.Width - (e.X - moveX);
                        ctrl.Height = ctrl.Height - (e.Y - moveY);
                        break;
                }

                // Applied after every case, so any shrinking edge stops at 10 by 10.
                if (ctrl.Width < MinWidth) { ctrl.Width = MinWidth; }
                if (ctrl.Height < MinHeight) { ctrl.Height = MinHeight; }
            }
            else
            {
                // With no button held, only the zone and cursor are updated, ready for the next
                // press.
                mousePointPosition = this.MousePointPosition(ctrl.Size, e);
                switch (mousePointPosition)
                {
                    case EnumMousePointPosition.MouseSizeNone:
                        this.Cursor = Cursors.Arrow;
                        break;
                    case EnumMousePointPosition.MouseDrag:
                        this.Cursor = Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeBottom:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    case EnumMousePointPosition.MouseSizeTop:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    case EnumMousePointPosition.MouseSizeLeft:
                        this.Cursor = Cursors.SizeWE;
                        break;
                    case EnumMousePointPosition.MouseSizeRight:
                        this.Cursor = Cursors.SizeWE;
                        break;
                    case EnumMousePointPosition.MouseSizeBottomLeft:
                        this.Cursor = Cursors.SizeNESW;
                        break;
                    case EnumMousePointPosition.MouseSizeBottomRight:
                        this.Cursor = Cursors.SizeNWSE;
                        break;
                    case EnumMousePointPosition.MouseSizeTopLeft:
                        this.Cursor = Cursors.SizeNWSE;
                        break;
                    case EnumMousePointPosition.MouseSizeTopRight:
                        this.Cursor = Cursors.SizeNESW;
                        break;
                }
            }
        }
        #endregion

        #region IWFPCtrlApp 成员

        private MIDETORCtrlApp _appCtrl;
        private bool m_Mustable;
        private string m_Descript;

        public MIDETORCtrlApp appCtrl
        {
            get
            {
                // Created on first read, so the getter never returns null, even after null has
                // been assigned.
                if (_appCtrl == null)
                {
                    _appCtrl = new MIDETORCtrlApp();
                }
                return _appCtrl;
            }
            set
            {
                _appCtrl = value;

            }
        }

        #region 设置属性，屏蔽基类的属性

        public bool Mustable
        {
            get
            {
                // Read by PerformValidate to decide whether an empty code is a warning.
                return m_Mustable;
            }
            set
            {
                m_Mustable = value;
            }
        }

        public string Descript
        {
            get
            {
                return m_Descript;
            }
            set
            {
                m_Descript = value;
            }
        }

        System.Windows.Forms.Label m_Label;
        LableLayout m_Layout;
        bool m_AutoLayoutLable;
        System.Windows.Forms.Label m_TitleLabel;

        /// <summary>
        /// Each of these four setters stores its value, then calls Utility.LayoutLabel(this,
        /// false), the same call made on location and size changes.
        /// </summary>
        [Category("Midetor Layout")]
        [Description("拥有的label对象")]
        public System.Windows.Forms.Label OwnedLabel
        {
            get
            {
                return m_Label;
            }
            set
            {
                m_Label = value;
                Utility.LayoutLabel(this, false);
            }
        }

        [Category("Midetor Layout")]
        [Description("Label的布局方式")]
        [DefaultValue(LableLayout.TOP)]
        public LableLayout LabelLayout
        {
            get
            {
                return this.m_Layout;
            }
            set
            {
                m_Layout = value;
                Utility.LayoutLabel(this, false);
            }
        }

        [Category("Midetor Layout")]
        [Description("自动布局Lable")]
        public bool AutoLayoutLabel
        {
            get
            {
                return m_AutoLayoutLable;
            }
            set
            {
                m_AutoLayoutLable = value;
                Utility.LayoutLabel(this, false);
            }
        }

        [Category("Midetor Layout")]
        [Description("如果有此属性，则label会作为Title，重新布局大小")]
        public System.Windows.Forms.Label OwnedTitle
        {
            get
            {
                return m_TitleLabel;
            }
            set
            {
                m_TitleLabel = value;
                Utility.LayoutLabel(this, false);
            }
        }
        #endregion


        /// <summary>
        /// 进行验证
        /// </summary>
        public ValidatedType PerformValidate()
        {

            // Text is the committed code, so Warning means the value is required and no code is
            // committed; otherwise the result is Default.
            if (m_Mustable && string.IsNullOrEmpty(this.Text))
            {
                return ValidatedType.Warning;

            }
            return ValidatedType.Default;
        }


        #endregion

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Runs the label layout again whenever the control moves.
            Utility.LayoutLabel(this, false);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Runs the label layout again whenever the control is resized, including the resizes
            // from MyMouseMove.
            Utility.LayoutLabel(this, false);
        }

        /// <summary>
        /// The body is empty; the popup parts are created later by initContainer, initTreeView,
        /// initGridControl and showGuess.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
