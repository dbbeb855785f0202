/*
 * Wraps a DevExpress grid lookup editor around a DataTable, tracks the chosen DataRow, and filters
 * the popup grid with prefix LIKE matches on the typed text. The constructor wires Popup and
 * EditValueChanging. When the popup opens, the listed columns are hidden, EditDataLookup is
 * raised, and then FilterLookup runs. On each edit value change, the focused row becomes SelectRow
 * and FilterLookup is queued with BeginInvoke. FilterLookup joins the per-column conditions with
 * OR, writes them into the view's non-public extraFilter field, and applies them through
 * reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Utils;

namespace TALVENO.Controls
{
    /// <summary>
    /// 自定义GridLookUpEdit
    /// </summary>
    public class C_GridLookUpEdit : GridLookUpEdit
    {
        /// <summary>
        /// The popup's table; when Serchfield is null, FilterLookup builds one condition per column
        /// of this table.
        /// </summary>
        private DataTable datasource;//数据表
        /// <summary>
        /// Stays null until the DataSource setter picks row 0 under Isdefault or a change event
        /// sees a focused data row.
        /// </summary>
        public DataRow SelectRow;//选择行
        /// <summary>
        /// Column names searched by FilterLookup, each taken through ToString; when null, every
        /// column of datasource is searched instead.
        /// </summary>
        private ArrayList serchfield = null;//过滤字段集
        private string displaymember;//显示成员
        //是否有默认值
        private bool isdefault = false;
        /// <summary>
        /// Popup column names hidden each time the popup opens; names the view does not have are
        /// skipped.
        /// </summary>
        public List<string> hidenColumns = new List<string>();

        public delegate void EditDataChanging();
        /// <summary>
        /// Raised on popup after columns are hidden and before FilterLookup, so a handler that
        /// replaces DataSource runs before the filter reads datasource.
        /// </summary>
        public event EditDataChanging EditDataLookup;

        /// <summary>
        /// Only the DataSource setter reads this, so it has to be set before DataSource to pick a
        /// default row.
        /// </summary>
        public bool Isdefault
        {
            get { return isdefault; }
            set { isdefault = value; }
        }

        /// <summary>
        /// 显示字段名
        /// </summary>
        public string DisplayMember
        {
            get { return displaymember; }
            set
            {
                if (displaymember == value)
                    return;
                displaymember = value;
                // One column serves as both value and display, so EditValue holds the shown text
                // rather than a separate key.
                this.Properties.ValueMember = displaymember;
                this.Properties.DisplayMember = displaymember;
                if (SelectRow != null)
                {
                    // A DataRow indexer throws ArgumentException if the column is not in the row's
                    // table.
                    this.Text = this.SelectRow[displaymember].ToString();
                }
            }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        public DataTable DataSource
        {
            get { return datasource; }
            set
            {
                datasource = value;
                this.Properties.DataSource = datasource;
                // With Isdefault, a non-empty table selects row 0; a null or empty table leaves
                // SelectRow as it was.
                if (isdefault)
                {
                    if (null != datasource)
                    {
                        if (datasource.Rows.Count > 0)
                        {
                            this.SelectRow = datasource.Rows[0];
                            // Text is set here only if DisplayMember is already known; otherwise
                            // the DisplayMember setter fills it from SelectRow later.
                            if (!string.IsNullOrEmpty(displaymember))
                                this.Text = this.SelectRow[displaymember].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 过滤字段集合
        /// </summary>
        public ArrayList Serchfield
        {
            get { return serchfield; }
            set
            {
                if (serchfield == value)
                    return;
                serchfield = value;
            }
        }

        /// <summary>
        /// 自定义构造函数
        /// </summary>
        public  C_GridLookUpEdit()
        {
            this.Popup += new EventHandler(gridLookUpEdit1_Popup);
            this.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(gridLookUpEdit1_EditValueChanging);
            this.Properties.View.OptionsView.ShowAutoFilterRow = true;//搜索框
            this.Properties.AutoComplete = true; //输入匹配命中选项
            this.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;//最优显示
            this.Text = "";
        }

        /// <summary>
        /// 键按下处理
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            //用户按下回车键
            if (e.KeyChar == (char)13)
            {
                // Enter (13) opens the popup and Backspace (8) closes it; in both cases the base
                // call still processes the key.
                this.ShowPopup();
            }
            //用户按下回退键
            else if (e.KeyChar == (char)8)
            {
                this.ClosePopup();
            }
            base.OnKeyPress(e);
        }



        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        public void FilterLookup(object sender)
        {
            try
            {
                DevExpress.XtraGrid.GridControl _sender = sender as DevExpress.XtraGrid.GridControl;
                // Both handlers pass the editor itself as sender; any other sender makes edit
                // null, and the catch swallows the exception, so no filter is applied.
                DevExpress.XtraEditors.GridLookUpEdit edit = sender as DevExpress.XtraEditors.GridLookUpEdit;

                GridView view = edit.Properties.View as GridView;

                //源GridView的内部属性
                FieldInfo fieldInfo = view.GetType().GetField("extraFilter", BindingFlags.NonPublic | BindingFlags.Instance);

                //弹出窗的过滤条件
                CriteriaOperator[] serchcriteria = new CriteriaOperator[datasource.Columns.Count];
                int i;
                if (serchfield != null)
                {
                    serchcriteria = new CriteriaOperator[serchfield.Count];
                    for (i = 0; i < serchfield.Count; i++)
                    {
                        // For typed text "ab" and fields Code and Name, the conditions are Code
                        // LIKE "ab%" and Name LIKE "ab%". They are ORed below, so a row matches if
                        // any field starts with the text.
                        serchcriteria[i] = new BinaryOperator(serchfield[i].ToString(), edit.AutoSearchText + "%", DevExpress.Data.Filtering.BinaryOperatorType.Like);
                    }
                }
                else
                {
                    for (i = 0; i < datasource.Columns.Count; i++)
                    {
                        serchcriteria[i] = new BinaryOperator(datasource.Columns[i].ColumnName, edit.AutoSearchText + "%", DevExpress.Data.Filtering.BinaryOperatorType.Like);
                    }
                }

                //源GridView的过滤条件设置为弹出窗用户输入条件
                string filterRowtext = (new GroupOperator(GroupOperatorType.Or, serchcriteria)).ToString();
                // Depends on the view's non-public field name; if the field is missing, fieldInfo
                // is null, SetValue throws, and the catch leaves the grid unfiltered.
                fieldInfo.SetValue(view, filterRowtext);

                //强制运行内部方法来更新源GridView的过滤条件
                MethodInfo mi = view.GetType().GetMethod("ApplyColumnsFilterEx", BindingFlags.NonPublic | BindingFlags.Instance);
                // Invoking the non-public ApplyColumnsFilterEx makes the view re-evaluate its
                // filter, now including the extra filter.
                mi.Invoke(view, null);
            }
            catch
            { }
        }

        #region event 事件

        private void gridLookUpEdit1_Popup(object sender, EventArgs e)
        {
            #region filter8
            DevExpress.XtraGrid.GridControl _sender = sender as DevExpress.XtraGrid.GridControl;
            DevExpress.XtraEditors.GridLookUpEdit edit = sender as DevExpress.XtraEditors.GridLookUpEdit;
            DevExpress.XtraGrid.Views.Grid.GridView view = edit.Properties.View as GridView;

            if (this.hidenColumns.Count > 0)
            {
                foreach (string s in this.hidenColumns)
                {
                    if (view.Columns[s] != null)
                    {
                        view.Columns[s].Visible = false;
                    }
                }
            }
            if (this.EditDataLookup != null)
                this.EditDataLookup();
            FilterLookup(sender);
            #endregion
        }
        private void gridLookUpEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Only non-negative handles are data rows; negative handles, such as the auto-filter
            // row's, leave SelectRow unchanged.
            if (this.Properties.View.FocusedRowHandle >= 0)
                SelectRow = this.Properties.View.GetDataRow(this.Properties.View.FocusedRowHandle);
            //输入匹配命中选项
            if (this.IsHandleCreated == true)
            {
                // BeginInvoke posts the filter to run after this change event returns, when
                // AutoSearchText holds the new input; it needs a window handle, hence the
                // IsHandleCreated check.
                MethodInvoker m = new MethodInvoker(delegate()
                {
                    FilterLookup(sender);
                });

                this.BeginInvoke(m);
            }
        }

        #endregion
    }
}
