/*
 * Presents a table of base codes as a checked list and keeps a comma-separated string of the
 * checked codes as the control's Text. Setting DataCode, or constructing with a table, rebuilds
 * the items from the Objname and Objjc columns and then reapplies the current Text, so checks
 * follow codes rather than positions. Writing Text checks the matching items with the ItemCheck
 * handler detached. A user click runs ValueChanged, which rebuilds the string from all checked
 * items and pushes it to the first data binding. Label placement and required-field validation are
 * delegated to MIDETORPublic helpers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace midetor.classlibrary
{
    /// <summary>
    /// BASC_CODSLIST
    /// </summary>
    public class BASC_CODSLIST : DevExpress.XtraEditors.CheckedListBoxControl, MIDETORPublic.IValidateable, IWFPCtrlApp, IDataCode
    {
        //基础编码数据。
        private DataTable m_CodeData;

        //当前文本
        private String m_Text;

        private MIDETORCtrlApp _appCtrl;

        /// <summary>
        /// Clears and refills the items on every call, so it can be called again whenever the table
        /// changes; a null table leaves the list empty. Each item's value is the row's Objname text
        /// and its description is the Objjc text, and these item values are what Text holds.
        /// </summary>
        private void buildData()
        {
            this.Items.Clear();
            if (m_CodeData != null)
            {
                foreach (DataRow dr in m_CodeData.Rows)
                {
                    DevExpress.XtraEditors.Controls.CheckedListBoxItem cli =
                        new DevExpress.XtraEditors.Controls.CheckedListBoxItem(
                            dr["Objname"].ToString(), dr["Objjc"].ToString());
                    this.Items.Add(cli);
                }
            }
            // Reapplying the stored text after the refill restores checks for codes still present;
            // codes missing from a new table lose their item but stay in m_Text until the user
            // changes a check.
            checkByValues(m_Text);
        }

        public DataTable DataCode
        {
            get { return m_CodeData; }
            set 
            {
                m_CodeData = value;
                buildData();
            }
        }

        public MIDETORCtrlApp appCtrl
        {
            get
            {
                // Created on first read when nothing was assigned, so the getter never returns
                // null.
                if (_appCtrl == null)
                {
                    _appCtrl = new MIDETORCtrlApp();
                }
                return _appCtrl;
            }
            set { _appCtrl = value; }
        }

        /// <summary>
        /// The length argument only sizes the control. A negative value becomes 100 and the width
        /// is clamped to 100..255, so -5 and 50 give 100, 150 gives 150 and 300 gives 255.
        /// </summary>
        public BASC_CODSLIST(int MaxLength, DataTable DT)
        {
            //限制长度
            MaxLength = (MaxLength < 0) ? (100) : (MaxLength);
            this.Width = (MaxLength < 100) ? (100) : (MaxLength > 255 ? 255 : MaxLength);
            this.Height = 20;
            m_CodeData = DT;

            this.CheckOnClick = true;
            this.ItemCheck += this.ValueChanged;

            // Text starts as null, so buildData leaves every item unchecked.
            m_Text = null;
            buildData();
        }

        public override String Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                // Checks are applied before the value is stored, and the handler is detached while
                // they are set, so the given string is kept as written: "C,A" stays "C,A" rather
                // than being reordered.
                checkByValues(value);
                m_Text = value;
            }
        }

        //根据原始数据进行选择。如果数据有变，可能会有极端情况。
        private void checkByValues(string value)
        {
            // Does nothing while no table is set. ValueChanged is detached around the loop so that
            // setting checks from code neither rewrites m_Text nor writes to the data binding, and
            // it is reattached afterwards.
            if (m_CodeData != null)
            {
                //删除选择过程
                this.ItemCheck -= this.ValueChanged;
                //重新设置所有选项的选中状态
                for (int i = 0; i < this.Items.Count; i++)
                {
                    bool cs = false;
                    if (!string.IsNullOrEmpty(value))
                    {
                        cs = getCheckState(value,this.Items[i].Value);
                    }
                    this.SetItemChecked(i, cs);
                }
                this.ItemCheck += this.ValueChanged;
            }
        }

        //某选项是否被选中。
        private bool getCheckState(string value,object itemValue)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // Matching is exact, case-sensitive and untrimmed for each comma-separated part: "A,C"
            // checks items A and C, but "A, C" matches only A.
            string[] arr = value.Split(new char[] { ',' });
            foreach (string code in arr)
            {
                string itemValStr = string.Empty;
                if (itemValue != null) {
                    itemValStr = itemValue.ToString ();
                }
                if (itemValStr == code)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds Text from every checked item in list order, not just the one that changed. With
        /// A and C checked the builder holds ",A,C", and removing the leading comma gives "A,C";
        /// with none checked, Text becomes an empty string rather than null.
        /// </summary>
        private void ValueChanged(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            System.Text.StringBuilder sb = new StringBuilder();
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (this.Items[i].CheckState == CheckState.Checked)
                {
                    sb.Append("," + this.Items[i].Value.ToString());
                }
            }
            if (sb.Length > 0)
            {
                m_Text = sb.Remove(0, 1).ToString();
            }
            else
            {
                m_Text = "";
            }

            // Only the first binding is written, so the bound source sees the new value right
            // after each click.
            if (this.DataBindings.Count > 0)
                this.DataBindings[0].WriteValue();
        }

        #region IValidatable 成员

        bool m_Mustable;
        public bool Mustable
        {
            get
            {
                return m_Mustable;
            }
            set
            {
                m_Mustable = value;
            }
        }
        string m_Descript;
        public string Descript { get { return m_Descript; } set { m_Descript = value; } }
        #endregion
        #region LabelLayout 成员                
        Label m_Label;
        MIDETORPublic.LableLayout m_Layout;
        bool m_AutoLayoutLable;

        /// <summary>
        /// Each label setter re-runs label layout at once, as do location and size changes further
        /// down.
        /// </summary>
        public Label OwnedLabel
        {
            get
            {
                return m_Label;
            }
            set
            {
                m_Label = value;
                MIDETORPublic.Utility.LayoutLabel(this, false);
            }
        }

        public MIDETORPublic.LableLayout LabelLayout
        {
            get
            {
                return m_Layout;
            }
            set
            {
                m_Layout = value;
                MIDETORPublic.Utility.LayoutLabel(this, false);
            }
        }

        public bool AutoLayoutLabel
        {
            get
            {
                return m_AutoLayoutLable;
            }
            set
            {
                m_AutoLayoutLable = value;
                MIDETORPublic.Utility.LayoutLabel(this, false);

            }
        }

        Label m_TitleLabel;
        public Label OwnedTitle
        {
            get
            {
                return m_TitleLabel;
            }
            set
            {
                m_TitleLabel = value;
                MIDETORPublic.Utility.LayoutLabel(this, false);
            }
        }
        #endregion

        #region IValidateable 成员

        /// <summary>
        /// Reports Empty only when Mustable is set and Text is null or empty; otherwise Success.
        /// </summary>
        public MIDETORPublic.ValidatedType PerformValidate()
        {
            if (m_Mustable && string.IsNullOrEmpty(this.Text))
            {
                return MIDETORPublic.ValidatedType.Empty;
            }
            return MIDETORPublic.ValidatedType.Success;
        }
        #endregion

        #region 控件大小位置更改时。
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            MIDETORPublic.Utility.LayoutLabel(this, false);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            MIDETORPublic.Utility.LayoutLabel(this, false);
        }
        #endregion

    }
}
