/*
 * A DevExpress SimpleButton that can take part in form validation and keeps an owned label and a
 * title label laid out around itself. Setting OwnedLabel, LabelLayout, AutoLayoutLabel or
 * OwnedTitle, or moving or resizing the button, calls Utility.LayoutLabel so the labels are
 * repositioned against the button's current bounds. PerformValidate reports a mismatch only when
 * Mustable is set and the button text is null or empty.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using MIDETORPublic;

namespace midetor.classlibrary
{
    public class SYSC_BUTTON : DevExpress.XtraEditors.SimpleButton, IValidateable
    {
        /// <summary>
        /// When true, PerformValidate requires non-empty Text; the default false lets any text
        /// pass.
        /// </summary>
        private bool m_Mustable = false;
        private string m_Descript;

        private System.Windows.Forms.Label m_Label = null;
        private MIDETORPublic.LableLayout m_Layout = MIDETORPublic.LableLayout.None;
        private bool m_AutoLayoutLable = false;
        private Label m_TitleLabel = null;

        #region contructor & destructor

        public SYSC_BUTTON()
            : base()
        {
        }

        public SYSC_BUTTON(int MaxLength, DataTable DT) : this()
        {
            // A negative MaxLength falls back to 100, and the width is then clamped to the range
            // 100 to 255. For example, -5 gives 100, 50 gives 100, 180 gives 180 and 300 gives
            // 255. The DataTable argument is not read here.
            MaxLength = (MaxLength < 0) ? 100 : MaxLength;

            this.Width = (MaxLength < 100) ? 100 : ((MaxLength > 255) ? 255 : MaxLength);

        }
      
        #endregion

        #region Supported Properties

        [DefaultValue(false), ReadOnly(false), Browsable(false), Description("perform validate actions")]
        public bool Mustable
        {
            get { return m_Mustable; }
            set { this.m_Mustable = value; }
        }

        [DefaultValue(""), ReadOnly(false), Browsable(false), Description("Set description of this object")]
        public string Descript
        {
            get { return m_Descript; }
            set { this.m_Descript = value; }
        }

        [DefaultValue(typeof(System.Windows.Forms.Label), ""), Description("Show associated label control for this control")]
        public System.Windows.Forms.Label OwnedLabel
        {
            get { return m_Label; }
            set
            {
                // The label is stored before the layout call so that Utility.LayoutLabel sees the
                // new value.
                m_Label = value;
                Utility.LayoutLabel(this);
            }
        }

        [DefaultValue(MIDETORPublic.LableLayout.None), Description("Get and Set label location layout")]
        public MIDETORPublic.LableLayout LabelLayout
        {
            get { return m_Layout; }
            set
            {
                this.m_Layout = value;
                Utility.LayoutLabel(this);
            }
        }

        [DefaultValue(false), Description("Get and Set the value whether to layout label automatically")]
        public bool AutoLayoutLabel
        {
            get { return m_AutoLayoutLable; }
            set
            {
                m_AutoLayoutLable = value;
                Utility.LayoutLabel(this);
            }
        }

        [DefaultValue(typeof(System.Windows.Forms.Label), ""), Description("Get and Set top label for the container")]
        public System.Windows.Forms.Label OwnedTitle
        {
            get { return this.m_TitleLabel; }
            set
            {
                this.m_TitleLabel = value;
                Utility.LayoutLabel(this);
            }
        }

        #endregion

        #region IValidateable member methods

        public MIDETORPublic.ValidatedType PerformValidate()
        {
            // Null and empty Text are treated alike. With Mustable false, this always returns
            // match.
            if (this.m_Mustable && string.IsNullOrEmpty(this.Text))
            {
                return ValidatedType.mismatch;
            }
            return ValidatedType.match;
        }

        #endregion

        #region override methods
        /// <summary>
        /// Runs the layout after the base handler so owned labels follow the button whenever its
        /// location changes. OnSizeChanged does the same when the button is resized.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            Utility.LayoutLabel(this);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Utility.LayoutLabel(this);
        }
        #endregion

    }
}
