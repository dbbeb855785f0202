// Stand-in for DevExpress.XtraGrid: a grid (GridControl, a DataGridView) that shows its
// DataSource through a GridView (columns, focused and selected rows, row colours, display-text
// and row-indicator events), written from the project's call sites. Row handles are the
// positions of the rows as shown: rows that CustomRowFilter hides have none. There are no group
// rows: GroupIndex is kept and the rows show in the order of their source.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A WinForms DataGridView subclass, GridControl, carries the data binding. Its main GridView
    /// hooks the grid's events in Attach, turns grid row indexes into handles by counting visible
    /// rows, and re-raises those events in DevExpress form. Each GridColumn is bound to one
    /// DataGridViewColumn when it joins a view, and its setters write through to that column by
    /// Apply. The view's list of visible columns sets the grid columns' DisplayIndex and Visible.
    /// The option objects push their values to the grid through ApplyOptions, so they need their
    /// View set first, which the GridView constructor does. Several layout, grouping and appearance
    /// settings are only stored.
    /// </summary>
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView v in views) Add(v);
        }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem i in items) Add(i);
        }
    }

    /// <summary>The grid on screen. Its MainView (a GridView) holds the columns and row logic.</summary>
    public class GridControl : DataGridView
    {
        public const int InvalidRowHandle = int.MinValue;

        private BaseView m_MainView;
        private object m_DataSource;
        private readonly ViewCollection m_Views = new ViewCollection();
        private readonly RepositoryItemCollection m_Repository = new RepositoryItemCollection();

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            GridView view = new GridView();
            view.GridControl = this;
            MainView = view;
        }

        public BaseView MainView
        {
            get { return m_MainView; }
            set
            {
                m_MainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    if (!m_Views.Contains(value)) m_Views.Add(value);
                    GridView gv = value as GridView;
                    if (gv != null) gv.Attach();
                }
            }
        }

        public ViewCollection ViewCollection { get { return m_Views; } }

        public RepositoryItemCollection RepositoryItems { get { return m_Repository; } }

        /// <summary>The view that has the focus: the main view.</summary>
        public BaseView FocusedView { get { return m_MainView; } }

        /// <summary>A DataTable, DataView or list; a view without columns gets one per field.</summary>
        public new object DataSource
        {
            get { return m_DataSource; }
            set
            {
                m_DataSource = value;
                GridView gv = m_MainView as GridView;
                if (gv != null) gv.OnDataSourceChanging(value);
                listenReset(value);
                base.DataSource = value;
            }
        }

        private CurrencyManager m_Listened;
        private bool m_Unbound;

        /// <summary>
        /// A new list (a new table in a shared BindingSource) tells of its new fields while the
        /// position still points into the old, longer list, and Mono's grid moves to that position
        /// as it makes its rows: the grid lets go of the list until the list is reset, by when the
        /// position is in range (this handler is added before the grid's own).
        /// </summary>
        private void listenReset(object value)
        {
            CurrencyManager cm = value == null || BindingContext == null ? null : BindingContext[value] as CurrencyManager;
            if (cm == m_Listened) return;
            if (m_Listened != null) m_Listened.ListChanged -= onListChanged;
            m_Listened = cm;
            m_Unbound = false;
            if (cm != null) cm.ListChanged += onListChanged;
        }

        private void onListChanged(object sender, ListChangedEventArgs e)
        {
            CurrencyManager cm = (CurrencyManager)sender;
            if (m_Unbound && e.ListChangedType == ListChangedType.Reset)
            {
                m_Unbound = false;
                base.DataSource = m_DataSource;
            }
            else if (!m_Unbound && cm.Count > 0 && cm.Position >= cm.Count)
            {
                m_Unbound = true;
                base.DataSource = null;
            }
        }

        /// <summary>
        /// Mono's grid scrolls to a new current row by the rows it shows and fails where it shows
        /// none (too small a window, a tab not shown): there is nothing to scroll then.
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick)
                && (rowIndex < 0 || DisplayedRowCount(false) > 0);
        }

        /// <summary>
        /// As DevExpress's grid, Enter goes to the form first (its ProcessDialogKey: a dialog chooses
        /// the focused row), then to KeyDown; it moves no row, and only ends a cell's edit.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return (keyData & Keys.KeyCode) != Keys.Enter && base.IsInputKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            return (e.KeyCode != Keys.Enter || IsCurrentCellInEditMode) && base.ProcessDataGridViewKey(e);
        }

        /// <summary>The view's columns are made before DataSourceChanged is raised.</summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            GridView gv = m_MainView as GridView;
            if (gv != null) gv.OnDataSourceChanged();
            base.OnDataSourceChanged(e);
        }

        /// <summary>Shows the data source's rows again, through the view's row filter.</summary>
        public void RefreshDataSource()
        {
            GridView gv = m_MainView as GridView;
            if (gv != null) gv.RefreshData();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column of a GridView, shown as a column of the grid while Visible.</summary>
    public class GridColumn
    {
        private string m_FieldName = "", m_Caption, m_Name = "";
        internal bool m_Visible;
        internal int m_VisibleIndex = -1;
        private int m_Width = 75;
        private string m_ToolTip;
        private readonly AppearanceObject m_AppearanceCell = new AppearanceObject();
        private readonly AppearanceObject m_AppearanceHeader = new AppearanceObject();
        private readonly OptionsColumn m_OptionsColumn = new OptionsColumn();
        internal DataGridViewColumn m_Column;
        internal GridView m_View;

        public GridColumn()
        {
            m_AppearanceCell.Changed += delegate { Apply(); };
            m_OptionsColumn.Changed = Apply;
            GroupIndex = -1;
        }

        public string Name { get { return m_Name; } set { m_Name = value ?? ""; } }
        public string FieldName { get { return m_FieldName; } set { m_FieldName = value ?? ""; Apply(); } }
        public string Caption { get { return m_Caption; } set { m_Caption = value; Apply(); } }
        public int Width { get { return m_Column != null ? m_Column.Width : m_Width; } set { m_Width = value; if (m_Column != null) m_Column.Width = value; } }
        public AppearanceObject AppearanceCell { get { return m_AppearanceCell; } }
        /// <summary>
        /// SortMode is only stored in this stub, and the bound grid column always sorts
        /// automatically by its values; DevExpress sorts by display text for DisplayText and raises
        /// CustomColumnSort for Custom.
        /// </summary>
        public ColumnSortMode SortMode { get; set; }
        public int GroupIndex { get; set; }
        public string ToolTip { get { return m_Column != null ? m_Column.ToolTipText : m_ToolTip; } set { m_ToolTip = value; if (m_Column != null) m_Column.ToolTipText = value; } }
        /// <summary>
        /// AppearanceHeader is never applied to the header cell in this stub, while DevExpress
        /// styles the column header with it.
        /// </summary>
        public AppearanceObject AppearanceHeader { get { return m_AppearanceHeader; } }
        public OptionsColumn OptionsColumn { get { return m_OptionsColumn; } }
        /// <summary>The editor of the column's cells (kept; the cells edit as text).</summary>
        public RepositoryItem ColumnEdit { get; set; }
        public GridView View { get { return m_View; } }

        public int AbsoluteIndex { get { return m_View == null ? -1 : m_View.Columns.IndexOf(this); } }

        public bool Visible
        {
            get { return m_View != null ? m_View.VisibleColumns.Contains(this) : m_Visible; }
            set
            {
                if (Visible == value) return;
                m_Visible = value;
                if (m_View != null) m_View.SetVisible(this, value ? m_View.VisibleColumns.Count : -1);
            }
        }

        /// <summary>Position among the shown columns; -1 when hidden. Setting it shows the column there.</summary>
        public int VisibleIndex
        {
            get { return m_View == null ? m_VisibleIndex : m_View.VisibleColumns.IndexOf(this); }
            set
            {
                m_VisibleIndex = value;
                m_Visible = value >= 0;
                if (m_View != null) m_View.SetVisible(this, value);
            }
        }

        /// <summary>The header text: Caption, or the field name when no caption is set.</summary>
        public string GetCaption()
        {
            return string.IsNullOrEmpty(m_Caption) ? m_FieldName : m_Caption;
        }

        internal void Apply()
        {
            if (m_Column == null) return;
            m_Column.DataPropertyName = m_FieldName;
            m_Column.HeaderText = GetCaption();
            m_Column.Name = string.IsNullOrEmpty(m_Name) ? "col" + m_FieldName : m_Name;
            if (m_AppearanceCell.BackColor != Color.Empty) m_Column.DefaultCellStyle.BackColor = m_AppearanceCell.BackColor;
            if (m_AppearanceCell.ForeColor != Color.Empty) m_Column.DefaultCellStyle.ForeColor = m_AppearanceCell.ForeColor;
            if (m_AppearanceCell.Font != null) m_Column.DefaultCellStyle.Font = m_AppearanceCell.Font;
            m_Column.ReadOnly = m_OptionsColumn.ReadOnly || !m_OptionsColumn.AllowEdit;
            m_Column.ToolTipText = m_ToolTip;
        }

        internal void Bind(DataGridViewColumn column)
        {
            m_Column = column;
            if (column != null) column.Width = m_Width;
            Apply();
        }
    }

    /// <summary>Whether a column's cells can be edited.</summary>
    public class OptionsColumn
    {
        private bool m_ReadOnly, m_AllowEdit = true;
        internal Action Changed;

        public bool ReadOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; if (Changed != null) Changed(); } }
        public bool AllowEdit { get { return m_AllowEdit; } set { m_AllowEdit = value; if (Changed != null) Changed(); } }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView m_View;

        internal GridColumnCollection(GridView view)
        {
            m_View = view;
        }

        public GridView View { get { return m_View; } }

        /// <summary>The column of that field name, else of that name; null when none.</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                if (fieldName == null) return null;
                foreach (GridColumn c in this) if (string.Compare(c.FieldName, fieldName, true) == 0) return c;
                foreach (GridColumn c in this) if (string.Compare(c.Name, fieldName, true) == 0) return c;
                return null;
            }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in this) if (c.FieldName == fieldName) return c;
            return null;
        }

        public int Capacity { get { return Count; } }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn c in this) if (c.Name == name) return c;
            return null;
        }

        public GridColumn AddField(string fieldName)
        {
            GridColumn c = new GridColumn();
            c.FieldName = fieldName;
            c.Name = "col" + fieldName;
            Add(c);
            c.VisibleIndex = m_View.VisibleColumns.Count;
            return c;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns) Add(c);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.m_View = m_View;
            m_View.ColumnAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            GridColumn c = this[index];
            base.RemoveItem(index);
            m_View.ColumnRemoved(c);
        }

        protected override void ClearItems()
        {
            List<GridColumn> all = new List<GridColumn>(this);
            base.ClearItems();
            foreach (GridColumn c in all) m_View.ColumnRemoved(c);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A view of a GridControl's data.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public object DataSource { get { return GridControl == null ? null : GridControl.DataSource; } }

        public event KeyEventHandler KeyUp;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseDown;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;

        public bool Focus()
        {
            return GridControl != null && GridControl.Focus();
        }

        public virtual void PopulateColumns() { }
        public virtual void CloseEditor() { }
        public virtual void UpdateCurrentRow() { }

        internal void OnKeyUp(KeyEventArgs e) { if (KeyUp != null) KeyUp(this, e); }
        internal void OnMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        internal void OnMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        internal void OnMouseEnter(EventArgs e) { if (MouseEnter != null) MouseEnter(this, e); }
        internal void OnMouseLeave(EventArgs e) { if (MouseLeave != null) MouseLeave(this, e); }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub; DevExpress holds back the view's updates
        /// between them.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; internal set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public enum ScrollVisibility { Never, Always, Auto }

    /// <summary>Asks whether a row of the source (ListSourceRow) is shown; Handled takes Visible.</summary>
    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow)
        {
            ListSourceRow = listSourceRow;
            Visible = true;
        }

        public int ListSourceRow { get; private set; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Raised as a cell is formatted for drawing; Appearance colours it.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        private readonly AppearanceObject m_Appearance = new AppearanceObject();

        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public object CellValue { get; internal set; }
        public AppearanceObject Appearance { get { return m_Appearance; } }
        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public class GridOptionsView
    {
        internal GridView View;
        private bool m_ColumnAutoWidth = true;

        public bool ColumnAutoWidth
        {
            get { return m_ColumnAutoWidth; }
            set { m_ColumnAutoWidth = value; View.ApplyOptions(); }
        }

        /// <summary>Kept: there is no group panel.</summary>
        public bool ShowGroupPanel { get; set; }
        /// <summary>Kept: there is no filter row; a GridLookUpEdit filters on the text typed.</summary>
        public bool ShowAutoFilterRow { get; set; }
        /// <summary>Kept: there is no grouping.</summary>
        public bool ShowGroupedColumns { get; set; }
    }

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    /// <summary>The colours of a view's rows.</summary>
    public class GridViewAppearances
    {
        private readonly AppearanceObject m_Row = new AppearanceObject();
        private readonly AppearanceObject m_SelectedRow = new AppearanceObject();

        public AppearanceObject Row { get { return m_Row; } }
        public AppearanceObject SelectedRow { get { return m_SelectedRow; } }
    }

    public class GridOptionsBehavior
    {
        internal GridView View;
        private DefaultBoolean m_AllowAddRows = DefaultBoolean.Default;
        private bool m_Editable = true;

        public DefaultBoolean AllowAddRows { get { return m_AllowAddRows; } set { m_AllowAddRows = value; View.ApplyOptions(); } }
        public bool Editable { get { return m_Editable; } set { m_Editable = value; View.ApplyOptions(); } }
        /// <summary>
        /// KeepFocusedRowOnUpdate, EditorShowMode and CopyToClipboardWithColumnHeaders are only
        /// stored in this stub, while DevExpress acts on each of them.
        /// </summary>
        public bool KeepFocusedRowOnUpdate { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool CopyToClipboardWithColumnHeaders { get; set; }
    }

    public class GridOptionsSelection
    {
        internal GridView View;
        private bool m_MultiSelect;

        public bool MultiSelect { get { return m_MultiSelect; } set { m_MultiSelect = value; View.ApplyOptions(); } }
        /// <summary>
        /// EnableAppearanceFocusedRow and EnableAppearanceFocusedCell are only stored here; in
        /// DevExpress they switch the focused row and cell appearance on or off.
        /// </summary>
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class GridOptionsCustomization
    {
        internal GridView View;
        private bool m_AllowRowSizing;

        public bool AllowRowSizing { get { return m_AllowRowSizing; } set { m_AllowRowSizing = value; View.ApplyOptions(); } }
    }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    /// <summary>What a row indicator (row header) cell shows.</summary>
    public class IndicatorObjectInfoArgs
    {
        private readonly AppearanceObject m_Appearance = new AppearanceObject();

        public bool IsRowIndicator { get; internal set; }
        public string DisplayText { get; set; }
        public int ImageIndex { get; set; }
        public AppearanceObject Appearance { get { return m_Appearance; } }
    }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        private readonly AppearanceObject m_Appearance = new AppearanceObject();

        public int RowHandle { get; internal set; }
        public IndicatorObjectInfoArgs Info { get; internal set; }
        public AppearanceObject Appearance { get { return m_Appearance; } }
        public Graphics Graphics { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public bool Handled { get; set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowCellClickEventArgs : RowClickEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column)
            : base(e, rowHandle)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>Raised before a cell's editor opens; RepositoryItem may name another editor.</summary>
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>Columns, rows and options of a grid; row handles are the shown row positions.</summary>
    public class GridView : BaseView
    {
        private readonly GridColumnCollection m_Columns;
        private readonly List<GridColumn> m_Visible = new List<GridColumn>();
        private readonly GridOptionsView m_OptionsView = new GridOptionsView();
        private readonly GridOptionsBehavior m_OptionsBehavior = new GridOptionsBehavior();
        private readonly GridOptionsCustomization m_OptionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsSelection m_OptionsSelection = new GridOptionsSelection();
        private int m_IndicatorWidth = -1;
        private GridControl m_Attached;
        private int m_FocusedRowHandle = GridControl.InvalidRowHandle;
        private bool m_ShowingEditor;

        public event RowStyleEventHandler RowStyle;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowFilterEventHandler CustomRowFilter;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event RowClickEventHandler RowClick;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowCellClickEventHandler RowCellClick;
        /// <summary>A criteria text (CriteriaOperator.ToString()) the shown rows must also meet; applied by ApplyColumnsFilterEx.</summary>
        private string extraFilter;

        public GridView()
        {
            m_Columns = new GridColumnCollection(this);
            m_OptionsView.View = this;
            m_OptionsBehavior.View = this;
            m_OptionsCustomization.View = this;
            m_OptionsSelection.View = this;
        }

        public GridColumnCollection Columns { get { return m_Columns; } }
        public GridOptionsView OptionsView { get { return m_OptionsView; } }
        public GridOptionsBehavior OptionsBehavior { get { return m_OptionsBehavior; } }
        public GridOptionsCustomization OptionsCustomization { get { return m_OptionsCustomization; } }
        public GridOptionsSelection OptionsSelection { get { return m_OptionsSelection; } }
        /// <summary>Kept: there is no column customization form.</summary>
        public Rectangle CustomizationFormBounds { get; set; }

        /// <summary>The shown columns in display order.</summary>
        public IList<GridColumn> VisibleColumns { get { return m_Visible.AsReadOnly(); } }

        public GridColumn GetVisibleColumn(int visibleIndex)
        {
            return visibleIndex >= 0 && visibleIndex < m_Visible.Count ? m_Visible[visibleIndex] : null;
        }

        public int IndicatorWidth
        {
            get { return m_IndicatorWidth; }
            set { m_IndicatorWidth = value; ApplyOptions(); }
        }

        private DataGridView Grid { get { return GridControl; } }

        /// <summary>The grid row of a row handle (the handle-th shown row); null when there is none.</summary>
        private DataGridViewRow RowOf(int rowHandle)
        {
            if (Grid == null || rowHandle < 0) return null;
            int n = -1;
            foreach (DataGridViewRow r in Grid.Rows)
                if (r.Visible && ++n == rowHandle) return r;
            return null;
        }

        /// <summary>The row handle of a grid row (its position among the shown rows).</summary>
        private int HandleOf(int rowIndex)
        {
            if (Grid == null || rowIndex < 0 || rowIndex >= Grid.Rows.Count || !Grid.Rows[rowIndex].Visible) return GridControl.InvalidRowHandle;
            int n = 0;
            for (int i = 0; i < rowIndex; i++) if (Grid.Rows[i].Visible) n++;
            return n;
        }

        public int RowCount
        {
            get
            {
                int n = 0;
                if (Grid != null) foreach (DataGridViewRow r in Grid.Rows) if (r.Visible) n++;
                return n;
            }
        }

        public int DataRowCount { get { return RowCount; } }

        public int FocusedRowHandle
        {
            get { return Grid == null || Grid.CurrentCell == null ? GridControl.InvalidRowHandle : HandleOf(Grid.CurrentCell.RowIndex); }
            set
            {
                DataGridViewRow row = RowOf(value);
                if (row == null)
                {
                    // No row: the grid keeps no current cell.
                    if (Grid != null && value < 0) try { Grid.CurrentCell = null; } catch (InvalidOperationException) { }
                    return;
                }
                int col = Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : firstShownColumn();
                if (col < 0) return;
                // Mono's grid may fail to follow its binding position while it moves the cell;
                // the row is still focused.
                try { Grid.CurrentCell = row.Cells[col]; } catch (ArgumentOutOfRangeException) { }
                row.Selected = true;
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                if (Grid == null || Grid.CurrentCell == null) return null;
                return columnOf(Grid.CurrentCell.ColumnIndex);
            }
            set
            {
                DataGridViewRow row = Grid == null || Grid.CurrentCell == null ? null : Grid.Rows[Grid.CurrentCell.RowIndex];
                if (row != null && value != null && value.m_Column != null && value.m_Column.Visible) Grid.CurrentCell = row.Cells[value.m_Column.Index];
            }
        }

        public object GetRow(int rowHandle)
        {
            DataGridViewRow row = RowOf(rowHandle);
            return row == null ? null : row.DataBoundItem;
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView v = GetRow(rowHandle) as DataRowView;
            return v == null ? null : v.Row;
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return GetRowCellValue(FocusedRowHandle, fieldName);
        }

        /// <summary>Kept: the focused cell is drawn the grid's own way.</summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public GridViewAppearances Appearance
        {
            get
            {
                if (m_Appearance == null)
                {
                    m_Appearance = new GridViewAppearances();
                    // Only BackColor, and only when Options.UseBackColor is set, reaches the grid
                    // for rows and selected rows in this stub; DevExpress also applies the fore
                    // colour and font of these appearances.
                    m_Appearance.Row.Changed += delegate { if (Grid != null && m_Appearance.Row.Options.UseBackColor) Grid.DefaultCellStyle.BackColor = m_Appearance.Row.BackColor; };
                    m_Appearance.SelectedRow.Changed += delegate { if (Grid != null && m_Appearance.SelectedRow.Options.UseBackColor) Grid.DefaultCellStyle.SelectionBackColor = m_Appearance.SelectedRow.BackColor; };
                }
                return m_Appearance;
            }
        }

        private GridViewAppearances m_Appearance;

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(FocusedRowHandle);
        }

        /// <summary>The index in the data source of a row handle's row.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            DataGridViewRow row = RowOf(rowHandle);
            return row == null ? -1 : row.Index;
        }

        /// <summary>The row handle of the data source's row listIndex; InvalidRowHandle when it is not shown.</summary>
        public int GetRowHandle(int listIndex)
        {
            return HandleOf(listIndex);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return p == null ? null : p.GetValue(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            // Gives the raw value as text in this stub, without the column's formatting or
            // CustomColumnDisplayText, both of which DevExpress applies to the display text it
            // returns.
            return Convert.ToString(GetRowCellValue(rowHandle, column));
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor p = row == null ? null : TypeDescriptor.GetProperties(row).Find(fieldName, true);
            if (p != null) p.SetValue(row, value);
            RefreshRow(rowHandle);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column != null) SetRowCellValue(rowHandle, column.FieldName, value);
        }

        /// <summary>Handles of the selected rows in shown order; the focused row when none is selected.</summary>
        public int[] GetSelectedRows()
        {
            List<int> rows = new List<int>();
            if (Grid == null) return rows.ToArray();
            foreach (DataGridViewRow r in Grid.Rows)
                if (r.Visible && (r.Selected || cellSelected(r))) rows.Add(HandleOf(r.Index));
            if (rows.Count == 0 && FocusedRowHandle >= 0) rows.Add(FocusedRowHandle);
            return rows.ToArray();
        }

        private static bool cellSelected(DataGridViewRow r)
        {
            foreach (DataGridViewCell c in r.Cells) if (c.Selected) return true;
            return false;
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public void SelectRow(int rowHandle)
        {
            DataGridViewRow row = RowOf(rowHandle);
            if (row != null) row.Selected = true;
        }

        public void SelectCell(int rowHandle, GridColumn column)
        {
            DataGridViewRow row = RowOf(rowHandle);
            if (row != null && column != null && column.m_Column != null) row.Cells[column.m_Column.Index].Selected = true;
        }

        public bool IsCellSelected(int rowHandle, GridColumn column)
        {
            DataGridViewRow row = RowOf(rowHandle);
            return row != null && column != null && column.m_Column != null && (row.Selected || row.Cells[column.m_Column.Index].Selected);
        }

        /// <summary>Deletes the selected rows from the data source.</summary>
        public void DeleteSelectedRows()
        {
            List<object> items = new List<object>();
            foreach (int h in GetSelectedRows()) items.Add(GetRow(h));
            foreach (object item in items)
            {
                DataRowView v = item as DataRowView;
                if (v != null) v.Delete();
                else
                {
                    System.Collections.IList list = ListOf(GridControl.DataSource);
                    if (list != null && item != null) list.Remove(item);
                }
            }
        }

        /// <summary>Opens the editor of the focused cell.</summary>
        public void ShowEditor()
        {
            if (Grid == null || Grid.CurrentCell == null || Grid.IsCurrentCellInEditMode || m_ShowingEditor) return;
            m_ShowingEditor = true;
            try { Grid.BeginEdit(true); }
            finally { m_ShowingEditor = false; }
        }

        /// <summary>The open cell editor; null when no cell is being edited.</summary>
        public TextBoxBase ActiveEditor { get { return Grid == null ? null : Grid.EditingControl as TextBoxBase; } }

        /// <summary>Ends the edit of the focused row and posts it to the data source.</summary>
        public ScrollVisibility HorzScrollVisibility { get; set; }
        /// <summary>
        /// VertScrollVisibility, HorzScrollVisibility and GroupPanelText are only stored in this
        /// stub; DevExpress shows its scroll bars and group panel text by them.
        /// </summary>
        public ScrollVisibility VertScrollVisibility { get; set; }
        public string GroupPanelText { get; set; }

        /// <summary>Ends the cell edit, keeping the edited value.</summary>
        public override void CloseEditor()
        {
            if (Grid != null) Grid.EndEdit();
        }

        public override void UpdateCurrentRow()
        {
            if (Grid == null) return;
            Grid.EndEdit();
            CurrencyManager cm = currencyManager();
            if (cm != null) cm.EndCurrentEdit();
        }

        public void RefreshRow(int rowHandle)
        {
            DataGridViewRow row = RowOf(rowHandle);
            if (row != null) Grid.InvalidateRow(row.Index);
        }

        /// <summary>Runs the row filter again and redraws the rows.</summary>
        public void RefreshData()
        {
            ApplyFilter();
            if (Grid != null) Grid.Invalidate();
        }

        /// <summary>Kept for the grouping calls: the rows are not grouped.</summary>
        public void BeginSort() { }
        public void EndSort() { }
        public void ExpandAllGroups() { }

        public void ClearGrouping()
        {
            foreach (GridColumn c in m_Columns) c.GroupIndex = -1;
        }

        public override void PopulateColumns()
        {
            m_Columns.Clear();
            if (Grid == null || GridControl.DataSource == null) return;
            System.Collections.IList items = ListOf(GridControl.DataSource);
            ITypedList typed = items as ITypedList;
            PropertyDescriptorCollection props = typed != null ? typed.GetItemProperties(null)
                : items != null && items.Count > 0 ? TypeDescriptor.GetProperties(items[0]) : PropertyDescriptorCollection.Empty;
            foreach (PropertyDescriptor p in props)
                m_Columns.AddField(p.Name);
        }

        /// <summary>The list a data source stands for (a DataSet's table, a table's view).</summary>
        private System.Collections.IList ListOf(object list)
        {
            DataSet ds = list as DataSet;
            if (ds != null) list = string.IsNullOrEmpty(GridControl.DataMember) ? (ds.Tables.Count > 0 ? ds.Tables[0] : null) : ds.Tables[GridControl.DataMember];
            IListSource source = list as IListSource;
            if (source != null) list = source.GetList();
            return list as System.Collections.IList;
        }

        private CurrencyManager currencyManager()
        {
            if (Grid == null || Grid.DataSource == null || Grid.BindingContext == null) return null;
            return Grid.BindingContext[Grid.DataSource, Grid.DataMember] as CurrencyManager;
        }

        /// <summary>
        /// DataGridViewBand's Visible setter, called without the row's override: a bound row
        /// refuses to hide while it is its list's current item, which a shared list's always is.
        /// </summary>
        private static readonly Action<DataGridViewBand, bool> s_SetBandVisible = bandVisibleSetter();

        private static Action<DataGridViewBand, bool> bandVisibleSetter()
        {
            System.Reflection.Emit.DynamicMethod d = new System.Reflection.Emit.DynamicMethod("SetBandVisible", null,
                new[] { typeof(DataGridViewBand), typeof(bool) }, typeof(GridView).Module, true);
            System.Reflection.Emit.ILGenerator il = d.GetILGenerator();
            il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
            il.Emit(System.Reflection.Emit.OpCodes.Ldarg_1);
            il.Emit(System.Reflection.Emit.OpCodes.Call, typeof(DataGridViewBand).GetProperty("Visible").GetSetMethod());
            il.Emit(System.Reflection.Emit.OpCodes.Ret);
            return (Action<DataGridViewBand, bool>)d.CreateDelegate(typeof(Action<DataGridViewBand, bool>));
        }

        /// <summary>Hides the rows CustomRowFilter hides.</summary>
        internal void ApplyFilter()
        {
            if (Grid == null || CustomRowFilter == null || Grid.DataSource == null) return;
            foreach (DataGridViewRow r in Grid.Rows)
            {
                if (r.IsNewRow) continue;
                RowFilterEventArgs a = new RowFilterEventArgs(r.Index);
                CustomRowFilter(this, a);
                bool visible = !a.Handled || a.Visible;
                if (r.Visible == visible) continue;
                if (!visible && Grid.CurrentCell != null && Grid.CurrentCell.RowIndex == r.Index) Grid.CurrentCell = null;
                s_SetBandVisible(r, visible);
            }
            Grid.Invalidate();
        }

        internal void Attach()
        {
            if (m_Attached == GridControl) return;
            m_Attached = GridControl;
            Grid.Columns.Clear();
            foreach (GridColumn c in m_Columns) ColumnAdded(c);
            Grid.CellFormatting += grid_CellFormatting;
            Grid.RowPostPaint += grid_RowPostPaint;
            Grid.DataBindingComplete += delegate { ApplyFilter(); };
            Grid.CurrentCellChanged += delegate
            {
                int prev = m_FocusedRowHandle;
                m_FocusedRowHandle = FocusedRowHandle;
                if (FocusedRowChanged != null && prev != m_FocusedRowHandle) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, m_FocusedRowHandle));
            };
            Grid.CellValidating += delegate (object sender, DataGridViewCellValidatingEventArgs e)
            {
                // CellValueChanging is raised once here, when a dirty cell is validated as the
                // grid leaves it, and it carries the formatted value; DevExpress raises it each
                // time the editor's value changes while editing.
                if (CellValueChanging != null && e.RowIndex >= 0 && Grid.IsCurrentCellDirty)
                    CellValueChanging(this, new CellValueChangedEventArgs(HandleOf(e.RowIndex), columnOf(e.ColumnIndex), e.FormattedValue));
            };
            // An edit the user commits is raised once Mono's grid has ended it (and moved on to the
            // next cell): a handler may then rebind the grid.
            Grid.CellValueChanged += delegate (object sender, DataGridViewCellEventArgs e)
            {
                if (CellValueChanged == null || e.RowIndex < 0) return;
                MethodInvoker raise = delegate { CellValueChanged(this, new CellValueChangedEventArgs(HandleOf(e.RowIndex), columnOf(e.ColumnIndex), Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)); };
                if (Grid.IsCurrentCellInEditMode && Grid.IsHandleCreated) Grid.BeginInvoke(raise);
                else raise();
            };
            Grid.CellBeginEdit += delegate (object sender, DataGridViewCellCancelEventArgs e)
            {
                if (CustomRowCellEditForEditing != null && e.RowIndex >= 0)
                {
                    GridColumn c = columnOf(e.ColumnIndex);
                    CustomRowCellEditForEditing(this, new CustomRowCellEditEventArgs(HandleOf(e.RowIndex), c, c == null ? null : c.ColumnEdit));
                }
            };
            Grid.CellMouseClick += delegate (object sender, DataGridViewCellMouseEventArgs e)
            {
                if (RowClick != null && e.RowIndex >= 0)
                    RowClick(this, new RowClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta), HandleOf(e.RowIndex)));
                if (RowCellClick != null && e.RowIndex >= 0)
                    RowCellClick(this, new RowCellClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta), HandleOf(e.RowIndex), columnOf(e.ColumnIndex)));
            };
            Grid.KeyUp += delegate (object sender, KeyEventArgs e) { OnKeyUp(e); };
            Grid.MouseUp += delegate (object sender, MouseEventArgs e) { OnMouseUp(e); };
            Grid.MouseDown += delegate (object sender, MouseEventArgs e) { OnMouseDown(e); };
            Grid.MouseEnter += delegate (object sender, EventArgs e) { OnMouseEnter(e); };
            Grid.MouseLeave += delegate (object sender, EventArgs e) { OnMouseLeave(e); };
            Grid.SelectionChanged += delegate
            {
                // Every grid selection change is reported here as a Refresh of the focused row,
                // while DevExpress names the action and the row that was added to or removed from
                // the selection.
                if (SelectionChanged != null) SelectionChanged(this, new DevExpress.Data.SelectionChangedEventArgs(DevExpress.Data.CollectionChangeAction.Refresh, FocusedRowHandle));
            };
            ApplyOptions();
        }

        internal void OnDataSourceChanging(object dataSource)
        {
        }

        internal void OnDataSourceChanged()
        {
            if (m_Columns.Count == 0) PopulateColumns();
        }

        internal void ApplyOptions()
        {
            if (Grid == null) return;
            Grid.ReadOnly = !m_OptionsBehavior.Editable;
            Grid.AllowUserToAddRows = m_OptionsBehavior.AllowAddRows == DefaultBoolean.True;
            Grid.AllowUserToResizeRows = m_OptionsCustomization.AllowRowSizing;
            Grid.MultiSelect = m_OptionsSelection.MultiSelect;
            Grid.AutoSizeColumnsMode = m_OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (m_IndicatorWidth > 0) Grid.RowHeadersWidth = Math.Max(4, m_IndicatorWidth);
        }

        internal void ColumnAdded(GridColumn c)
        {
            if (Grid != null)
            {
                // A true/false field shows check boxes, as DevExpress's grid does.
                ITypedList typed = GridControl.DataSource == null ? null : ListOf(GridControl.DataSource) as ITypedList;
                PropertyDescriptor field = typed == null ? null : typed.GetItemProperties(null).Find(c.FieldName, false);
                DataGridViewColumn dc = field != null && field.PropertyType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                dc.SortMode = DataGridViewColumnSortMode.Automatic;
                // Bound by field name as it joins the grid: a bound grid fills its cells then.
                dc.DataPropertyName = c.FieldName;
                Grid.Columns.Add(dc);
                c.Bind(dc);
            }
            SetVisible(c, c.m_Visible ? (c.m_VisibleIndex >= 0 ? c.m_VisibleIndex : m_Visible.Count) : -1);
        }

        internal void ColumnRemoved(GridColumn c)
        {
            m_Visible.Remove(c);
            if (c.m_Column != null && Grid != null) Grid.Columns.Remove(c.m_Column);
            c.Bind(null);
            c.m_View = null;
            syncOrder();
        }

        internal void SetVisible(GridColumn c, int visibleIndex)
        {
            m_Visible.Remove(c);
            if (visibleIndex >= 0) m_Visible.Insert(Math.Min(visibleIndex, m_Visible.Count), c);
            syncOrder();
        }

        private void syncOrder()
        {
            if (Grid == null) return;
            int order = 0;
            foreach (GridColumn c in m_Visible)
                if (c.m_Column != null) { c.m_Column.Visible = true; c.m_Column.DisplayIndex = order++; }
            foreach (GridColumn c in m_Columns)
                if (c.m_Column != null && !m_Visible.Contains(c)) c.m_Column.Visible = false;
        }

        private int firstShownColumn()
        {
            foreach (GridColumn c in m_Visible) if (c.m_Column != null) return c.m_Column.Index;
            return -1;
        }

        private GridColumn columnOf(int index)
        {
            foreach (GridColumn c in m_Columns) if (c.m_Column != null && c.m_Column.Index == index) return c;
            return null;
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (RowStyle != null)
            {
                AppearanceObject a = new AppearanceObject();
                a.BackColor = e.CellStyle.BackColor;
                a.ForeColor = e.CellStyle.ForeColor;
                // In this stub RowStyle is raised for each formatted cell rather than once per
                // row. Each call gets a fresh appearance that holds that cell's colours, so a
                // handler runs once for every column of a row.
                RowStyle(this, new RowStyleEventArgs(HandleOf(e.RowIndex), a));
                e.CellStyle.BackColor = a.BackColor;
                e.CellStyle.ForeColor = a.ForeColor;
                if (a.Font != null) e.CellStyle.Font = a.Font;
            }
            GridColumn column = columnOf(e.ColumnIndex);
            if (CustomDrawCell != null)
            {
                RowCellCustomDrawEventArgs d = new RowCellCustomDrawEventArgs();
                d.RowHandle = HandleOf(e.RowIndex);
                d.Column = column;
                d.CellValue = e.Value;
                d.Appearance.BackColor = e.CellStyle.BackColor;
                d.Appearance.ForeColor = e.CellStyle.ForeColor;
                // CustomDrawCell is raised from formatting here, with no Graphics or bounds. Only
                // the appearance colours are used and Handled is ignored, whereas in DevExpress
                // Handled skips the default painting.
                CustomDrawCell(this, d);
                e.CellStyle.BackColor = d.Appearance.BackColor;
                e.CellStyle.ForeColor = d.Appearance.ForeColor;
            }
            if (CustomColumnDisplayText != null && column != null)
            {
                CustomColumnDisplayTextEventArgs d = new CustomColumnDisplayTextEventArgs();
                d.Column = column;
                d.Value = e.Value;
                d.ListSourceRowIndex = e.RowIndex;
                d.DisplayText = e.Value == null ? "" : Convert.ToString(e.Value);
                CustomColumnDisplayText(this, d);
                e.Value = d.DisplayText;
                e.FormattingApplied = true;
            }
        }

        private void grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (CustomDrawRowIndicator == null || !Grid.RowHeadersVisible) return;
            Rectangle bounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, Grid.RowHeadersWidth, e.RowBounds.Height);
            RowIndicatorCustomDrawEventArgs a = new RowIndicatorCustomDrawEventArgs();
            a.RowHandle = HandleOf(e.RowIndex);
            a.Info = new IndicatorObjectInfoArgs();
            a.Info.IsRowIndicator = true;
            a.Graphics = e.Graphics;
            a.Bounds = bounds;
            // Only the info's DisplayText, its background colour and the horizontal alignment of
            // the event's appearance are drawn here. ImageIndex is ignored, while DevExpress draws
            // the indicator image that it names.
            CustomDrawRowIndicator(this, a);
            if (a.Handled || string.IsNullOrEmpty(a.Info.DisplayText)) return;
            Rectangle text = new Rectangle(bounds.Left + 12, bounds.Top, bounds.Width - 15, bounds.Height);
            if (a.Info.Appearance.BackColor != Color.Empty)
                using (Brush b = new SolidBrush(a.Info.Appearance.BackColor)) e.Graphics.FillRectangle(b, text);
            HorzAlignment h = a.Appearance.TextOptions.HAlignment;
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | (h == HorzAlignment.Far ? TextFormatFlags.Right : h == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, a.Info.DisplayText, Grid.RowHeadersDefaultCellStyle.Font ?? Grid.Font, text, Grid.RowHeadersDefaultCellStyle.ForeColor, flags);
        }
    }
}

namespace DevExpress.XtraGrid.Filter
{
    // Named by the project's using directives; nothing of it is called yet.
    internal static class NamespaceMark { }
}
namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    // Named by the project's using directives; nothing of it is called yet.
    internal static class NamespaceMark { }
}
namespace DevExpress.XtraGrid.Views.Grid.Customization
{
    // Named by the project's using directives; nothing of it is called yet.
    internal static class NamespaceMark { }
}
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    // Named by the project's using directives; nothing of it is called yet.
    internal static class NamespaceMark { }
}
namespace DevExpress.XtraGrid.Editors.ButtonPanel
{
    // Named by the project's using directives; nothing of it is called yet.
    internal static class NamespaceMark { }
}
namespace DevExpress.XtraBars
{
    // Named by the project's using directives; nothing of it is called yet.
    internal static class NamespaceMark { }
}
