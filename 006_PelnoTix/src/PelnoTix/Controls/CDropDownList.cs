/*
 * A DevExpress combo box that lists the values of one DataTable column and tracks, in Value, the
 * matching entry of a second column. Setting DataSource, DisplayColumnName or ValueColumnName
 * rebuilds the item list through OperaDataTable. Each setter fills in objjc as the display column
 * and objname as the value column when none was set, so the three setters may be called in any
 * order. When the text or edit value changes, the row whose display column equals the text is
 * looked up and its value column is copied into _value.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;

namespace PelnoTix.Controls
{
    public class CDropDownList : DevExpress.XtraEditors.ComboBoxEdit
    {
        /// <summary>
        /// Backing store of Value. The text-change lookups write it directly, so Value follows the
        /// selected row without the setter being called.
        /// </summary>
        public string _value;

        public CDropDownList()
        {
            InitializeComponent();
        }

        public CDropDownList(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                
                // Setting Value only stores the string; it neither changes the displayed text nor
                // checks it against the data source.
                if (_value == value)
                {
                    return;
                }
                _value = value;
            }
        }

        private string _displayColumnName;
        private DataTable _dataSource;
        private string _valueColumnName;

        public DataTable DataSource
        {
            set
            {
                _dataSource = value;
                // The defaults fill only names that are not set yet, so a column name chosen
                // earlier is kept when the table is assigned later.
                _displayColumnName = _displayColumnName == null ? "objjc" : _displayColumnName;
                _valueColumnName = _valueColumnName == null ? "objname" : _valueColumnName;
                OperaDataTable();
            }
        }

        public string DisplayColumnName
        {
            set
            {
                _valueColumnName = _valueColumnName == null ? "objname" : _valueColumnName;
                _displayColumnName = value;
                OperaDataTable();
            }
        }
        public string ValueColumnName
        {
            set
            {
                _valueColumnName = value;
                _displayColumnName = _displayColumnName == null ? "objjc" : _displayColumnName;
                OperaDataTable();
            }

        }

        public void OperaDataTable()
        {
            // The list is cleared first, so a null or empty table, or one lacking the display
            // column, leaves the list empty. Repeated display texts are added once per row.
            this.Properties.Items.Clear();

            if (_dataSource != null && _dataSource.Rows.Count > 0 && _dataSource.Columns.Contains(_displayColumnName))
            {
                foreach (DataRow dr in _dataSource.Rows)
                {
                    this.Properties.Items.Add(dr[_displayColumnName].ToString());
                }
            }
        }

        protected override void OnTabIndexChanged(EventArgs e)
        {
            base.OnTabIndexChanged(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // While the box holds text, clicks skip the base handling.
            if (!string.IsNullOrEmpty(this.Text))
            {
                return;
            }
            base.OnClick(e);
        }

        protected override void OnActionItemClick(ListItemActionInfo action)
        {
            base.OnActionItemClick(action);
        }


        protected override void OnTextChanged(EventArgs e)
        {
            // Both column names must exist in a non-empty table; otherwise nothing is looked up
            // and the base handler, which raises TextChanged, is not run.
            if (_dataSource != null && _dataSource.Rows.Count > 0 && _dataSource.Columns.Contains(_displayColumnName) && _dataSource.Columns.Contains(_valueColumnName))
            {
                // Single quotes in the text are doubled for the filter expression, so the text
                // O'Hara gives objjc='O''Hara'. Only the first matching row counts; with no match,
                // _value keeps its previous value.
                DataRow[] dra = _dataSource.Select(string.Format("{0}='{1}'", _displayColumnName, this.Text.Replace("'", "''")));
                _dataSource.Select();
                if (dra.Length > 0)
                    _value = dra[0][_valueColumnName].ToString();
                base.OnTextChanged(e);
            }
        }

        protected override void OnEditValueChanged()
        {
            if (_dataSource != null && _dataSource.Rows.Count > 0 && _dataSource.Columns.Contains(_displayColumnName) && _dataSource.Columns.Contains(_valueColumnName))
            {
                // Same lookup as in OnTextChanged, run when the edit value changes; the base call
                // is likewise skipped when the table or either column is missing.
                DataRow[] dra = _dataSource.Select(string.Format("{0}='{1}'", _displayColumnName, this.Text.Replace("'", "''")));
                if (dra.Length > 0)
                    _value = dra[0][_valueColumnName].ToString();
                base.OnEditValueChanged();
            }
        }
        #region 自动生成函数
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if ((components != null))
                    components.Dispose();

            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {

            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
