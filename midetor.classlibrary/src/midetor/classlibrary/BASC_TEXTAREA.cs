/*
 * A multiline WinForms text box with both scroll bars and word wrap, whose width and text limit
 * come from a constructor argument. It shares the validation and label-layout members of the other
 * controls. Label property setters, moves and resizes call MIDETORPublic.Utility.LayoutLabel.
 * PerformValidate fails only for a Mustable box with empty text.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MIDETORPublic;

namespace midetor.classlibrary
{
    /// <summary>
    /// multiLine Text
    /// </summary>
    public class BASC_TEXTAREA : TextBox, IValidateable, IWFPCtrlApp
    {
        #region private
        private MIDETORCtrlApp _appCtrl = null;
        private bool m_Mustable;
        private string m_Descript;
        private Label m_Label;
        private LableLayout m_Layout;
        private bool m_AutoLayoutLable;
        private Label m_TitleLabel;
        #endregion

        public BASC_TEXTAREA(int MaxLength, DataTable DT)
		{
			// The adjusted value sets both Width and the text limit, but only Width is clamped to
			// 100..255. For example, -1 gives width 100 and limit 100, 50 gives width 100 and
			// limit 50, and 400 gives width 255 and limit 400.
			MaxLength = (MaxLength < 0) ? 100 : MaxLength;
			Width = (MaxLength < 100 ? 100 : (MaxLength > 255 ? 255 : MaxLength));
			this.MaxLength = MaxLength;
			Multiline = true;
			ScrollBars = ScrollBars.Both;
			WordWrap = true;
        } 

        #region Propertys
        /// <summary>
        /// Created on first get whenever it is null, so the getter does not return null.
        /// </summary>
        public MIDETORCtrlApp appCtrl
        {
            get
            {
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
		public bool Mustable
		{
			get
			{
				return this.m_Mustable;
			}
			set
			{
				this.m_Mustable = value;
			}
		}

		public string Descript
		{
			get
			{
				return this.m_Descript;
			}
			set
			{
				this.m_Descript = value;
			}
		}
        public Label OwnedLabel
        {
            get
            {
                return m_Label;
            }
            set
            {
                m_Label = value; 
                // The field is stored before LayoutLabel runs, so that call sees the new value.
                MIDETORPublic.Utility.LayoutLabel(this);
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
                MIDETORPublic.Utility.LayoutLabel(this);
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
                MIDETORPublic.Utility.LayoutLabel(this);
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
                MIDETORPublic.Utility.LayoutLabel(this);
            }
        } 
        #endregion

        #region Method
        public MIDETORPublic.ValidatedType PerformValidate()
		{
			// Whitespace-only text counts as filled, since only null or empty is checked.
			if ((m_Mustable) && string.IsNullOrEmpty(this.Text))
			{
				return ValidatedType.InValidate;
			}
			return ValidatedType.Validated;
        } 
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
                 MIDETORPublic.Utility.LayoutLabel(this);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e); 
            MIDETORPublic.Utility.LayoutLabel(this); 
        } 
        #endregion
    }
}
