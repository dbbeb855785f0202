/*
 * A WinForms label that carries the same validation and label-layout members as the other controls
 * here. The constructor that takes a length derives the width from it. Setting any of the four
 * label properties, moving the control or resizing it passes the control to
 * MIDETORPublic.Utility.LayoutLabel. PerformValidate fails only when Mustable is set and Text is
 * null or empty.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MIDETORPublic;

namespace midetor.classlibrary
{
    /// <summary>
    /// label
    /// </summary>
    public class BASC_LABEL : Label, IValidateable, IWFPCtrlApp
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

        #region construct
        /// <summary>
        /// Only this constructor runs InitializeComponent, so components is non-null only for
        /// labels built this way.
        /// </summary>
        public BASC_LABEL()
        {
            InitializeComponent();
        } 
        /// <summary>
        /// Width is MaxLength clamped to 100..255, with negatives treated as 100. For example, -5
        /// gives 100, 50 gives 100, 180 gives 180 and 400 gives 255. Reassigning MaxLength changes
        /// only the parameter.
        /// </summary>
        public BASC_LABEL(int MaxLength, DataTable DT)
		{
			MaxLength = (MaxLength < 0) ? 100 : MaxLength;
			Width = (MaxLength < 100 ? 100 : (MaxLength > 255 ? 255 : MaxLength));
        } 
		#endregion

        #region Propertys
        /// <summary>
        /// Created on first get whenever it is null, including after being set to null.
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
                // The field is stored before LayoutLabel runs, so that call works with the new
                // value.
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
			// A Mustable label with null or empty text fails; whitespace-only text passes.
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

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            // components is null when the two-argument constructor was used, so disposal then goes
            // straight to the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
