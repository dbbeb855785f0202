/*
 * Defines grid column types built on the DevExpress GridColumn that set their sort mode on
 * construction: display-text sorting for the base and combo-box columns, default sorting for
 * picture and link-label columns. The combo-box column also turns a DataTable data source into a
 * lookup from stored value to display text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Editors.ButtonPanel;


namespace midetor.classlibrary
{
    /// <summary>
    /// WFP网格列
    /// </summary>
    public class MIDETORGridColumn : DevExpress.XtraGrid.Columns.GridColumn
    {
        public MIDETORGridColumn()
        {
            this.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
        }
    }

    /// <summary>
    /// 表格下拉框列
    /// </summary>
    public class MIDETORGridComboBoxColumn : MIDETORGridColumn
    {
        private object m_DataSource;
        /// <summary>
        /// 内部数据源
        /// </summary>
        public object DataSource
        {
            get { return m_DataSource; }
            // Every assignment clears the lookup first; a non-DataTable value, or a table without
            // an objname column, leaves it empty. Each row maps its objname value to the string of
            // its objjc column, so the table needs both columns, and a repeated objname makes
            // Dictionary.Add throw.
            set
            {
                m_DataSource = value;
                m_Items.Clear();
                System.Data.DataTable dt = m_DataSource as System.Data.DataTable;
                if (dt != null && dt.Columns.Contains("objname"))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string name = dt.Rows[i]["objjc"].ToString();
                        object val = name;
                        if (dt.Columns.Contains("objname"))
                        {
                            val = dt.Rows[i]["objname"];
                        }
                        m_Items.Add(val, name);
                    }
                }
            }
        }

        private Dictionary<object, string> m_Items;

        public MIDETORGridComboBoxColumn()
        {
            this.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            m_Items = new Dictionary<object, string>();
        }

        /// <summary>
        /// Lookup uses the key's Equals, so the value must match the stored objname's type, e.g. a
        /// boxed int does not find a long key; null or unknown values give an empty string.
        /// </summary>
        public string GetDisplayText(object value)
        {
            if (value != null && m_Items.ContainsKey(value))
            {
                return m_Items[value];
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// 表格图片列
    /// </summary>
    public class MIDETORGridPictureColumn : MIDETORGridColumn
    {
        public MIDETORGridPictureColumn()
        {
            this.SortMode = DevExpress.XtraGrid.ColumnSortMode.Default;
        }
    }

    /// <summary>
    /// 表格链接标签列
    /// </summary>
    public class MIDETORGridLinkLabelColumn : MIDETORGridColumn
    {
        public MIDETORGridLinkLabelColumn()
        {
            this.SortMode = DevExpress.XtraGrid.ColumnSortMode.Default;
        }
    }
}
