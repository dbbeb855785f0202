/*
 * Wraps a DevExpress grid whose single GridView is read-only by default, numbers its rows in the
 * indicator column, colours its rows and offers Excel, CSV and text export from a right-click
 * menu. Column layout (order, width, caption, visibility and cell colours) is kept in an XML file
 * named after the control's Name in the login user's config folder. Dispose writes that file
 * through saveConfig, and LoadConfig, which this class never calls itself, reads it back through
 * setColumn for columns that already exist. The IGrid members address columns by absolute position
 * in Columns and rows by data row handle, and answer -1, 0 or null for out-of-range indexes.
 */
namespace midetor.classlibrary
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Filter;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Base.ViewInfo;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.Customization;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml;
    using MIDETORPublic;

    public class MIDETORGridControl : GridControl, IGrid
    {
        private IContainer components;
        /// <summary>
        /// The only view: every row, column and option member below goes through it, and Columns
        /// exposes its column collection.
        /// </summary>
        private GridView gridView1;
        private RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private RepositoryItemProgressBar repositoryItemProgressBar1;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private RepositoryItemImageEdit repositoryItemImageEdit1;

        public event DevCellDoubleClick CellDoubleClick;

        public MIDETORGridControl()
        {
            this.InitializeComponent();
            this.initMenu();
            // Auto width is off so columns keep the widths set on them, including widths restored
            // by LoadConfig, instead of being stretched to fill the control.
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            // Leaves room for the row numbers drawn by gridView1_CustomDrawRowIndicator.
            this.gridView1.IndicatorWidth = 50;
            this.gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gridView1.OptionsBehavior.KeepFocusedRowOnUpdate = true;
            // Read-only until a caller sets Editable.
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.RowStyle += new RowStyleEventHandler(this.gridView1_RowStyle);
            this.GridView1.OptionsCustomization.AllowRowSizing = true;
            this.gridView1.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridView1.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            this.gridView1.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(this.gridView1_CustomDrawRowIndicator);
        }

        private void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only a MIDETORGridComboBoxColumn with a DataSource gets its text replaced, using
            // that column's GetDisplayText on the raw value; all other cells keep the default
            // text.
            MIDETORGridComboBoxColumn column = e.Column as MIDETORGridComboBoxColumn;
            if ((column != null) && (column.DataSource != null))
            {
                e.DisplayText = column.GetDisplayText(e.Value);
            }
        }

        private void gridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Indicator text is right-aligned for every indicator cell, not only for numbered
            // rows.
            e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            // Data rows have handles from 0 upward, so handle 0 shows "1" and handle 9 shows "10".
            if (e.Info.IsRowIndicator && (e.RowHandle >= 0))
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
            else if ((e.Info.IsRowIndicator && (e.RowHandle < 0)) && (e.RowHandle > -1000))
            {
                // Negative handles above -1000 are shaded and labelled "G" plus handle + 1, so
                // handle -1 shows "G0" and handle -3 shows "G-2".
                e.Info.Appearance.BackColor = Color.AntiqueWhite;
                e.Info.DisplayText = "G" + (e.RowHandle + 1).ToString();
            }
        }

        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            // A row takes its colour from its WFPCOLOR cell when Utility.GetNameColor accepts that
            // text; a value that is not a string becomes null through the as cast.
            string str = this.GetRowCellValue(e.RowHandle, "WFPCOLOR") as string;
            Color backColor = Color.Empty;
            if (Utility.GetNameColor(str, out backColor))
            {
                // Assigning only on change leaves an appearance that already matches untouched.
                if (backColor != e.Appearance.BackColor)
                {
                    e.Appearance.BackColor = backColor;
                }
            }
            else
            {
                Color lightYellow = Color.LightYellow;
                // Otherwise odd handles are striped light yellow: handle 3 gives 3 % 2 == 1 and is
                // striped, while negative handles give 0 or -1 and never are. Rows that are
                // already red, already light yellow, or whose back colour equals their fore colour
                // are left as they are.
                if (((e.RowHandle % 2) == 1) && ((e.Appearance.BackColor != Color.Red) && (e.Appearance.BackColor != e.Appearance.ForeColor)) && (lightYellow != e.Appearance.BackColor))
                {
                    e.Appearance.BackColor = lightYellow;
                }
            }
        }

        protected override void OnDoubleClick(EventArgs ev)
        {
            base.OnDoubleClick(ev);
            if (this.CellDoubleClick != null)
            {
                // Reports the focused row, not the cell under the mouse, and only when there is a
                // subscriber and a focused row.
                object focusedRow = this.gridView1.GetFocusedRow();
                if (focusedRow != null)
                {
                    // The cast requires rows to be DataRowView objects, for example when the grid
                    // is bound to a DataView or DataTable; any other row object throws
                    // InvalidCastException.
                    this.CellDoubleClick(this, (DataRowView) focusedRow);
                }
            }
        }

        public void LoadConfig()
        {
            // Any failure, malformed XML included, is passed to Utility.SetError instead of being
            // thrown.
            try
            {
                // This is the same path that saveConfig writes, so the control's Name must be the
                // same when saving and loading; a grid named gridOrders reads DGV_gridOrders.cfg.
                string path = Path.Combine(Utility.GetLoginUserConfigPath, "DGV_" + base.Name + ".cfg");
                if (File.Exists(path))
                {
                    using (XmlTextReader reader = new XmlTextReader(path))
                    {
                        // A null resolver stops the reader from fetching external DTDs or entities
                        // referenced by the file.
                        reader.XmlResolver = null;
                        while (reader.Read())
                        {
                            if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "Grid"))
                            {
                                // A Grid element that carries another name ends the whole load,
                                // not just that element.
                                if (reader.GetAttribute("Name") != base.Name)
                                {
                                    return;
                                }
                                using (XmlReader reader2 = reader.ReadSubtree())
                                {
                                    // Reading the subtree reader advances the underlying reader,
                                    // so reader's NodeType and Name describe the node reader2 has
                                    // just read, and reader can be handed to setColumn.
                                    while (reader2.Read())
                                    {
                                        if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "Col"))
                                        {
                                            this.setColumn(reader);
                                        }
                                    }
                                }
                            }
                        }
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                Utility.SetError(this, exception.Message, null);
            }
        }

        private void tsmenuOuttxt_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                // The default name is dgv followed by a 14-digit yyyyMMddHHmmss local timestamp.
                dialog.FileName = "dgv" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                // Unlike the Excel and CSV handlers, this one also skips the export when the
                // chosen name is empty.
                if ((dialog.ShowDialog() == DialogResult.OK) && !string.IsNullOrEmpty(dialog.FileName))
                {
                    // IOctrl writes the file from this control, then OpenFileFolder receives the
                    // path, a success message and the owning form.
                    IOctrl.putout_DataGrid_Text(this, dialog.FileName);
                    IOctrl.OpenFileFolder(dialog.FileName, "导出成功!", base.FindForm());
                }
            }
        }

        private void tsmenuOutexls_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // The filter also offers .htm, but the xls writer is called whichever extension is
                // chosen.
                dialog.Filter = "电子表格xls|*.xls|网页文件*.htm|*.htm";
                dialog.FileName = "dgv" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = dialog.FileName;
                    IOctrl.putout_DataGrid_xls(this, fileName);
                    IOctrl.OpenFileFolder(dialog.FileName, "导出成功!", base.FindForm());
                }
            }
        }

        private void tsmenuOutcsv_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSV文件|*.csv";
                dialog.FileName = "dgv" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = dialog.FileName;
                    IOctrl.putout_DataGrid_csv(this, fileName);
                    IOctrl.OpenFileFolder(dialog.FileName, "导出成功!", base.FindForm());
                }
            }
        }

        private void saveConfig()
        {
            try
            {
                // A control that is not visible writes nothing, so a grid disposed while hidden
                // leaves its earlier file as it was.
                if (base.Visible)
                {
                    string l = Path.Combine(Utility.GetLoginUserConfigPath, "DGV_" + base.Name + ".cfg");
                    // Creating the writer creates or overwrites the file; a null encoding makes
                    // XmlTextWriter write UTF-8.
                    using (XmlTextWriter writer = new XmlTextWriter(l, null))
                    {
                        writer.Formatting = Formatting.Indented;
                        writer.WriteStartDocument(true);
                        writer.WriteStartElement("Grid");
                        writer.WriteAttributeString("Name", base.Name);
                        // Every column is written, hidden ones included, and DisplayIndex holds
                        // VisibleIndex, which DevExpress reports as -1 for hidden columns.
                        foreach (GridColumn column in this.Columns)
                        {
                            writer.WriteStartElement("Col");
                            writer.WriteAttributeString("Name", column.Name);
                            writer.WriteAttributeString("DisplayIndex", column.VisibleIndex.ToString());
                            writer.WriteAttributeString("Width", column.Width.ToString());
                            writer.WriteAttributeString("HeaderText", column.Caption);
                            // bool.ToString writes True or False, which the bool.TryParse in
                            // setColumn reads back.
                            writer.WriteAttributeString("Visible", column.Visible.ToString());
                            // Colours are written only when set, as hex ARGB: opaque red has
                            // ToArgb -65536 and is written as FFFF0000.
                            if (column.AppearanceCell.ForeColor != Color.Empty)
                            {
                                writer.WriteAttributeString("ForeColor", column.AppearanceCell.ForeColor.ToArgb().ToString("X"));
                            }
                            if (column.AppearanceCell.BackColor != Color.Empty)
                            {
                                writer.WriteAttributeString("BackColor", column.AppearanceCell.BackColor.ToArgb().ToString("X"));
                            }
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                    }
                }
            }
            catch (Exception exception)
            {
                Utility.SetError(this, exception.Message, null);
            }
        }

        private void setColumn(XmlTextReader reader)
        {
            // Col entries whose name matches no column are ignored.
            GridColumn column = this.Columns[reader.GetAttribute("Name")];
            if (column != null)
            {
                bool result = true;
                // Visibility is applied only to columns that are visible now, so the file can hide
                // a column but never shows one that is currently hidden.
                if (column.Visible && bool.TryParse(reader.GetAttribute("Visible"), out result))
                {
                    column.Visible = result;
                }
                int displayIndex = -1;
                // Columns are applied one at a time in file order, and a saved -1 is applied as
                // well.
                if (int.TryParse(reader.GetAttribute("DisplayIndex"), out displayIndex))
                {
                    column.VisibleIndex = displayIndex;
                }
                int width = 0;
                if (int.TryParse(reader.GetAttribute("Width"), out width))
                {
                    column.Width = width;
                }
                int foreColor = 0;
                // HexNumber parses FFFF0000 into the int -65536, because the top bit lands in the
                // sign. FromArgb(0xff, ...) then forces full opacity whatever alpha was stored.
                if (int.TryParse(reader.GetAttribute("ForeColor"), NumberStyles.HexNumber, null, out foreColor))
                {
                    column.AppearanceCell.ForeColor = Color.FromArgb(0xff, Color.FromArgb(foreColor));
                }
                int backColor = 0;
                if (int.TryParse(reader.GetAttribute("BackColor"), NumberStyles.HexNumber, null, out backColor))
                {
                    column.AppearanceCell.BackColor = Color.FromArgb(0xff, Color.FromArgb(backColor));
                }
                // The caption is set on every matched column, so a Col element without HeaderText
                // sets it to null.
                column.Caption = reader.GetAttribute("HeaderText");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The layout is saved on every Dispose call, before components and the base grid are
            // torn down, while the columns still exist. saveConfig catches its own errors, so
            // disposal goes on.
            this.saveConfig();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Makes gridView1 the grid's main and only view and registers four repository editors;
        /// BeginInit and EndInit group the view setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.MainView = this.gridView1;
            this.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridView1.GridControl = this;
            this.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRadioGroup1,
            this.repositoryItemProgressBar1,
            this.repositoryItemPictureEdit1,
            this.repositoryItemImageEdit1});
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup2";
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
        }

        /// <summary>
        /// Builds one Export menu with Excel, CSV and text entries wired to the tsmenuOut handlers.
        /// It replaces any ContextMenuStrip already on the control, and each call creates a new
        /// strip.
        /// </summary>
        public void initMenu()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            ToolStripMenuItem item2 = new ToolStripMenuItem();
            ToolStripMenuItem item3 = new ToolStripMenuItem();
            ToolStripMenuItem item4 = new ToolStripMenuItem();
            item.DropDownItems.AddRange(new ToolStripItem[] { item2, item3, item4 });
            item.Name = "tsmenuOut";
            item.Size = new Size(0x5e, 0x16);
            item.Text = "导出";
            item2.Name = "tsmenuOutexls";
            item2.Size = new Size(0x8e, 0x16);
            item2.Text = "导出EXCEL";
            item2.Click += new EventHandler(this.tsmenuOutexls_Click);
            item3.Name = "tsmenuOutcsv";
            item3.Size = new Size(0x8e, 0x16);
            item3.Text = "导出CSV";
            item3.Click += new EventHandler(this.tsmenuOutcsv_Click);
            item4.Name = "tsmenuOuttxt";
            item4.Size = new Size(0x8e, 0x16);
            item4.Text = "导出文本文件";
            item4.Click += new EventHandler(this.tsmenuOuttxt_Click);
            ContextMenuStrip strip = new ContextMenuStrip();
            strip.Items.Add(item);
            this.ContextMenuStrip = strip;
        }

        public int RowCount()
        {
            // Counts rows as the view shows them, which can include group rows, unlike the
            // DataRowCount bound used by Value.
            return this.gridView1.RowCount;
        }

        public int ColumnCount(bool visible)
        {
            // With visible true, only shown columns are counted; otherwise all columns are, hidden
            // ones included, and that is the range the index-based members below accept.
            if (visible)
            {
                return this.Columns.View.VisibleColumns.Count;
            }
            return this.Columns.Count;
        }

        public bool ColumnVisible(int index)
        {
            // Out-of-range indexes count as not visible instead of throwing.
            return (((index > -1) && (index < this.Columns.Count)) && this.Columns[index].Visible);
        }

        public int ColumnWidth(int index)
        {
            if ((index > -1) && (index < this.Columns.Count))
            {
                return this.Columns[index].Width;
            }
            // 0 here, and null in ColumnName and ColumnText, are the out-of-range answers.
            return 0;
        }

        public string ColumnName(int index)
        {
            if ((index > -1) && (index < this.Columns.Count))
            {
                return this.Columns[index].Name;
            }
            return null;
        }

        public string ColumnText(int index)
        {
            if ((index > -1) && (index < this.Columns.Count))
            {
                // GetCaption gives the text the header shows, which can differ from the Name that
                // ColumnName returns.
                return this.Columns[index].GetCaption();
            }
            return null;
        }

        public object Value(int rowIndex, int columnIndex)
        {
            // rowIndex is used directly as a data row handle, valid from 0 to DataRowCount - 1 in
            // the view's current order; with 5 data rows, Value(5, 0) returns null.
            if (((rowIndex > -1) && (rowIndex < this.gridView1.DataRowCount)) && ((columnIndex > -1) && (columnIndex < this.Columns.Count)))
            {
                return this.gridView1.GetRowCellValue(rowIndex, this.Columns[columnIndex]);
            }
            return null;
        }

        public int ColumnIndex(string colName)
        {
            GridColumn column = this.Columns[colName];
            if (column != null)
            {
                // AbsoluteIndex is the position in Columns that the index-based members take; an
                // unknown name gives -1.
                return column.AbsoluteIndex;
            }
            return -1;
        }

        public void SetColumnDataSource(string colName, object dataSource)
        {
            GridColumn column = this.Columns[colName];
            if (column != null)
            {
                // Does nothing when the column is missing or is not a MIDETORGridComboBoxColumn; a
                // new source changes what gridView1_CustomColumnDisplayText shows.
                MIDETORGridComboBoxColumn column2 = column as MIDETORGridComboBoxColumn;
                if (column2 != null)
                {
                    column2.DataSource = dataSource;
                }
            }
        }

        public void SetDisplayIndex(int index, int colindex)
        {
            // No range check here, unlike the getters, so index must be a valid absolute column
            // position.
            this.Columns[index].VisibleIndex = colindex;
        }

        public void ColumnWidth(int index, int colWidth)
        {
            this.Columns[index].Width = colWidth;
        }

        public int NextVisibleColumn(int index)
        {
            // index is a visible position, not an absolute one: with A hidden and B and C shown,
            // index 0 finds B and returns 1, and past the last visible column the result is -1.
            GridColumn visibleColumn = this.Columns.View.GetVisibleColumn(index);
            if (visibleColumn != null)
            {
                return this.Columns.IndexOf(visibleColumn);
            }
            return -1;
        }

        public int SetFocusedRowHandle(string fieldname, string value)
        {
            // Matches ignoring case by default.
            return this.SetFocusedRowHandle(fieldname, value, true);
        }

        public int SetFocusedRowHandle(string fieldname, string value, bool ignoreCase)
        {
            // Linear scan over data rows: the first match is focused and its handle returned,
            // while with no match focus stays as it was and -1 is returned.
            for (int i = 0; i < this.gridView1.DataRowCount; i++)
            {
                // Cells that are not strings compare as null, so they match only a null value.
                if (string.Compare(this.gridView1.GetRowCellValue(i, fieldname) as string, value, ignoreCase) == 0)
                {
                    this.gridView1.FocusedRowHandle = i;
                    return i;
                }
            }
            return -1;
        }

        public int[] GetSelectRows()
        {
            return this.gridView1.GetSelectedRows();
        }

        public DataRow CurrentRow()
        {
            return this.gridView1.GetFocusedDataRow();
        }

        public DataRow GetDataRow(int rowHandle)
        {
            return this.gridView1.GetDataRow(rowHandle);
        }

        public DataView ViewSource
        {
            get
            {
                // Null when the grid is bound to anything other than a DataView.
                return (this.DataSource as DataView);
            }
        }

        public DataRow CurrentDataRow
        {
            get
            {
                return this.gridView1.GetFocusedDataRow();
            }
        }

        public DataRow[] SelectedDataRows
        {
            get
            {
                // One entry per selected handle, in the order GetSelectedRows returns them.
                int[] selectedRows = this.gridView1.GetSelectedRows();
                DataRow[] rows = new DataRow[selectedRows.Length];
                for (int i = 0; i < rows.Length; i++)
                {
                    rows[i] = this.gridView1.GetDataRow(selectedRows[i]);
                }
                return rows;
            }
        }

        public GridColumnCollection Columns
        {
            get
            {
                return this.gridView1.Columns;
            }
        }

        public GridView GridView1
        {
            get
            {
                return this.gridView1;
            }
        }

        public int FocusedColumnIndex
        {
            get
            {
                // Throws NullReferenceException when no column is focused.
                return this.gridView1.FocusedColumn.AbsoluteIndex;
            }
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return this.gridView1.GetRowCellValue(rowHandle, fieldName);
        }

        /// <summary>
        /// The explicit IGrid Name is the control's Name, which also names the layout file.
        /// </summary>
        string IGrid.Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        public bool Editable
        {
            get
            {
                return this.gridView1.OptionsBehavior.Editable;
            }
            set
            {
                this.gridView1.OptionsBehavior.Editable = value;
            }
        }

        public bool KeepFocusedRowOnUpdate
        {
            get
            {
                return this.gridView1.OptionsBehavior.KeepFocusedRowOnUpdate;
            }
            set
            {
                this.gridView1.OptionsBehavior.KeepFocusedRowOnUpdate = value;
            }
        }

        /// <summary>
        /// Signature of CellDoubleClick: the grid as sender and the focused row as a DataRowView.
        /// </summary>
        public delegate void DevCellDoubleClick(object sender, DataRowView e);

    }
}
