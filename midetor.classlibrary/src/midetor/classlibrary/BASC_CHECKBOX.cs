/*
 * A DevExpress check editor that keeps Text equal to "True" or "False" and adapts data binding.
 * Each Binding added to DataBindings gets Format and Parse handlers. These turn string, Boolean,
 * Byte or Int32 source values into the checked state, and turn that state back into Byte or Int32
 * when the source asks for those types. The interface members only store values, except that
 * changes to the label, layout, location or size each call Utility.LayoutLabel. Validation always
 * reports success.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIDETORPublic;
using MIDETORPublic.Data;
using System.ComponentModel;

namespace midetor.classlibrary
{
    public class BASC_CHECKBOX : DevExpress.XtraEditors.CheckEdit, IValidateable, IWFPCtrlApp
    {
        #region declare
        private MIDETORCtrlApp _appCtrl;
        private Boolean m_Mustable;
        private String m_Descript;
        private Label m_Label;
        private LableLayout m_Layout;
        private Boolean m_AutoLayoutLable;
        private Label m_TitleLabel;
        private Boolean m_Writing;
        #endregion

        #region 构造函数
        public BASC_CHECKBOX(int MaxLength, DataTable DT)
        {
            // The handlers are attached here so that every binding added later to DataBindings is
            // hooked.
            this.CheckedChanged += new EventHandler(BASC_CHECKBOX_CheckedChanged);
            this.DataBindings.CollectionChanged += new CollectionChangeEventHandler(DataBindings_CollectionChanged);
        }
        void BASC_CHECKBOX_CheckedChanged(object sender, EventArgs e)
        {
            // Text carries the state as "True" or "False", the same string form Parse reads back.
            this.Text = Checked.ToString();
        }

        void DataBindings_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            // Only additions are handled, since only they bring a new Binding to hook.
            if (e.Action == CollectionChangeAction.Add)
            {
                Binding bind = e.Element as Binding;
                if (bind != null)
                {
                    bind.Parse += new ConvertEventHandler(binding_Parse);
                    bind.Format += new ConvertEventHandler(binding_Format);
                }
            }
        }
        /// <summary>
        /// Strings go through Boolean.TryParse, so only "true" or "false" in any case count, and
        /// "1" gives false. A nonzero Int32 gives true. Null, DBNull and any other type give false.
        /// Checked is set directly, and the bound property receives the string form.
        /// </summary>
        void binding_Format(object sender, ConvertEventArgs e)
        {
            Boolean bVal = false;
            if (e.Value is String)
            {
                if (!Boolean.TryParse(e.Value as String, out bVal))
                    bVal = false;
            }
            else if (e.Value is Boolean || e.Value is Byte)
            {
                bVal = Convert.ToBoolean(e.Value);
            }
            else if (e.Value is Int32)
            {
                bVal = ((Int32)e.Value) == 0 ? false : true;
            }
            Checked = bVal;
            e.Value = bVal.ToString();
        }
        /// <summary>
        /// The control value is read back through its string form and converted to the source's
        /// type: Byte 0/1 or Int32 0/1. For any other DesiredType, e.Value is left as it came in.
        /// </summary>
        void binding_Parse(object sender, ConvertEventArgs e)
        {
            Boolean bVal = false;
            if (e.Value != null)
            {
                if (!Boolean.TryParse(e.Value.ToString(), out bVal))
                    bVal = false;
            }
            if (e.DesiredType == typeof(Byte))
            {
                e.Value = Convert.ToByte(bVal);
            }
            else if (e.DesiredType == typeof(Int32))
            {
                e.Value = bVal ? 1 : 0;
            }
            this.Text = bVal.ToString();
            // Writes the binding that raised Parse, once; nested Parse calls do not write again.
            Binding bind = sender as Binding;
            if (bind != null && !m_Writing)
            {
                m_Writing = true;
                // The finally clears the flag even when WriteValue throws, so later edits can
                // still write.
                try
                {
                    bind.WriteValue();
                }
                finally
                {
                    m_Writing = false;
                }
            }
        }
        #endregion

        #region IWFPCtrl  成员
        /// <summary>
        /// The instance is created on first read, so the getter never returns null; assigning null
        /// makes the next read create a new instance.
        /// </summary>
        public MIDETORCtrlApp appCtrl
        {
            get
            {
                if (_appCtrl == null)
                    _appCtrl = new MIDETORCtrlApp();
                return _appCtrl;
            }
            set
            {
                _appCtrl = value;
            }
        }
        public Boolean Mustable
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
        public String Descript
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

        /// <summary>
        /// This setter and the layout, auto-layout and title setters each re-run LayoutLabel right
        /// after storing their value.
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
        public LableLayout LabelLayout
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
        public Boolean AutoLayoutLabel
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

        /// <summary>
        /// Returns Success regardless of state.
        /// </summary>
        public ValidatedType PerformValidate()
        {
            return ValidatedType.Success;
        }
        #endregion IWFPCtrl  成员

        /// <summary>
        /// After the base handling, both location and size changes re-run LayoutLabel.
        /// </summary>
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
    }
}
