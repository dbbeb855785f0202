/*
 * A DevExpress date editor that starts on today's date, shows its value as yyyy-MM-dd text and
 * accepts several text formats when assigned. Each date change is written straight to its first
 * data binding. Setting any of the four label properties, moving the control or resizing it passes
 * the control to MIDETORPublic.Utility.LayoutLabel. PerformValidate reports invalid only when
 * Mustable is set and Text is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using MIDETORPublic;
using System.Globalization;

namespace midetor.classlibrary
{
    /// <summary>
    /// 日期时间
    /// </summary>
    public class BASC_DATETIME : DevExpress.XtraEditors.DateEdit, IValidateable, IWFPCtrlApp
    {
        #region private
        /// <summary>
        /// Created on first read of appCtrl whenever it is null, including after being set to null.
        /// </summary>
        private MIDETORCtrlApp _appCtrl = null;
        private bool m_Mustable;
        private string m_Descript;
        private Label m_Label;
        private LableLayout m_Layout;
        private bool m_AutoLayoutLable;
        private Label m_TitleLabel;
        #endregion

        /// <summary>
        /// Starts on DateTime.Today at midnight, so a new control already has a non-empty Text and
        /// passes PerformValidate even when Mustable is set.
        /// </summary>
        public BASC_DATETIME(int MaxLength, DataTable DT)
		{ 
          InitializeComponent();
          this.EditValue = DateTime.Today; 
        }

        #region Propertys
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

        public override string Text
        {
            get
            {
                // Round-trips EditValue through its string form and TryParse. If that parse fails,
                // TC keeps default(DateTime), and the result is 0001-01-01 rather than null. Only
                // a null EditValue yields null.
                if (this.EditValue != null)
                {
                    DateTime TC;
                    DateTime.TryParse(this.EditValue.ToString(),out TC );
                    return TC.ToString("yyyy-MM-dd");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Formats are tried most specific first. A 14-digit yyyyMMddHHmmss string keeps
                // its time, and an 8-digit yyyyMMdd string gives midnight. Anything else falls
                // back to culture-aware TryParse. The out parameter always overwrites the initial
                // DateTime.Now.
                DateTime TC = DateTime.Now;
                if (DateTime.TryParseExact(value, "yyyyMMddHHmmss", null, DateTimeStyles.None, out TC))
                {
                    this.EditValue = TC;
                }
                else if (DateTime.TryParseExact(value, "yyyyMMdd", null, DateTimeStyles.None, out TC))
                {
                    this.EditValue = TC;
                }
                else if (DateTime.TryParse(value, out TC))
                {
                    this.EditValue = TC;
                }
                else
                {
                    // Null, empty or unparsable input clears the editor, which makes Text return
                    // null.
                    this.EditValue = null;
                }
            }
        }

        #endregion
        #region private designer

        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit fProperties;

        private void InitializeComponent()
        {
            this.fProperties = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties.VistaTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // fProperties
            // 
            this.fProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fProperties.Name = "fProperties";
            this.fProperties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DateTimeChanged += new System.EventHandler(this.BASC_DATETIME_DateTimeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.fProperties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Method
        /// <summary>
        /// Pushes the new date to the bound source at once instead of waiting for validation. Only
        /// the first binding is written.
        /// </summary>
        void  BASC_DATETIME_DateTimeChanged(object sender, EventArgs e)
        {
            if (this.DataBindings.Count > 0)
            {
                this.DataBindings[0].WriteValue();
            }
        }
        
        protected override void OnEnter(EventArgs e)
        {
            // Selecting before base handling leaves the whole date text selected when focus
            // arrives.
            SelectAll();
            base.OnEnter(e); 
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
                // Each label setter stores its field before calling LayoutLabel, so that call runs
                // with the new value in place.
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

        public MIDETORPublic.ValidatedType PerformValidate()
        {
            // Relies on the Text getter, which is null only when EditValue is null.
            if ((m_Mustable) && string.IsNullOrEmpty(this.Text))
            {
                return ValidatedType.InValidate;
            }
            return ValidatedType.Validated;
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Runs after base handling so the new location is already applied; OnSizeChanged does
            // the same for size.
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
