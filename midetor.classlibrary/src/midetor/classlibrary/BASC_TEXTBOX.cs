/*
 * Extends the DevExpress TextEdit as a validatable form field with a length limit, select-all on
 * entry, and the same required-field, label and title settings as the HTML editor. Label-related
 * setters and every move or resize call MIDETORPublic.Utility.LayoutLabel on the control. OnEnter
 * and OnClick share m_MouseSelected so that entering the field and the first click after it both
 * select the whole text. The appCtrl property supplies a MIDETORCtrlApp settings object created on
 * first use.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

namespace midetor.classlibrary
{
    /// <summary>
    /// 基本的控件-可验证控件 
    /// </summary>
    public class BASC_TEXTBOX : DevExpress.XtraEditors.TextEdit, MIDETORPublic.IValidateable, IWFPCtrlApp
    {
        private IContainer components = null;

        /// <summary>
        /// False after each OnEnter; set by the first OnClick that follows, so later clicks pass to
        /// the base handler without selecting all until the control is entered again.
        /// </summary>
        private bool m_MouseSelected = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        public BASC_TEXTBOX()
        {
            this.BorderStyle = BorderStyles.Office2003;
        }

        /// <summary>
        /// Inside this constructor MaxLength names the parameter, not the property, so the
        /// adjustments below change only the local value before it is copied into
        /// Properties.MaxLength.
        /// </summary>
        public BASC_TEXTBOX(int MaxLength, DataTable DT)
        {
            // A negative length becomes 100, and the width is clamped to 100..255: -5 gives limit
            // 100 and width 100, 50 gives limit 50 and width 100, 300 gives limit 300 and width
            // 255.
            MaxLength = MaxLength < 0 ? 100 : MaxLength;
            this.Width = MaxLength < 100 ? 100 : (MaxLength > 255) ? 255 : MaxLength;
            this.Properties.MaxLength = MaxLength;
            this.BorderStyle = BorderStyles.Office2003;
        }

        /// <summary>
        /// Passes straight through to Properties.MaxLength, so setting it after construction does
        /// not resize the control as the constructor does.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return this.Properties.MaxLength;
            }
            set
            {
                this.Properties.MaxLength = value;
            }
        }


        /// <summary>
        /// Resetting the flag before SelectAll means the next OnClick will select all once more.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            m_MouseSelected = false;
            this.SelectAll();
            base.OnEnter(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (!m_MouseSelected)
            {
                m_MouseSelected = true;
                this.SelectAll();
            }
            base.OnClick(e);
        }

        #region IWFPCtrlApp Members
        private MIDETORCtrlApp _appCtrl;
        /// <summary>
        /// 控件应用设置
        /// </summary>
        public MIDETORCtrlApp appCtrl
        {
            // Creates the MIDETORCtrlApp on first read, so the getter never returns null, even
            // after null has been assigned through the setter.
            get
            {
                if (_appCtrl == null)
                {
                    _appCtrl = new MIDETORCtrlApp();
                }
                return _appCtrl;
            }
            set { _appCtrl = value; }
        }
        #endregion

        #region Editor Mustable
        private bool m_Mustable;
        /// <summary>
        /// 不允许为空
        /// </summary>
        public bool Mustable
        {
            set { m_Mustable = value; }
            get { return m_Mustable; }
        }

        private string m_Descript;
        /// <summary>
        /// 不允许为空时，提示内容
        /// </summary>
        public string Descript
        {
            set { m_Descript = value; }
            get { return m_Descript; }
        }
        #endregion

        #region Editor Lable
        private Label m_Label;
        /// <summary>
        /// 编辑器带完整卡片
        /// </summary>
        public Label OwnedLabel
        {
            set
            {
                m_Label = value;
                MIDETORPublic.Utility.LayoutLabel((Control)this, false);
            }
            get { return m_Label; }
        }

        private MIDETORPublic.LableLayout m_Layout;
        /// <summary>
        /// 编辑器卡片布局
        /// </summary>
        public MIDETORPublic.LableLayout LabelLayout
        {
            set
            {
                m_Layout = value;
                MIDETORPublic.Utility.LayoutLabel((Control)this, false);
            }
            get { return m_Layout; }
        }

        private bool m_AutoLayoutLable;
        /// <summary>
        /// 控件卡片自动布局
        /// </summary>
        public bool AutoLayoutLabel
        {
            set
            {
                m_AutoLayoutLable = value;
                MIDETORPublic.Utility.LayoutLabel((Control)this, false);
            }
            get { return m_AutoLayoutLable; }
        }
        #endregion

        #region Editor Title
        private Label m_TitleLabel;
        /// <summary>
        /// 编辑器标题
        /// </summary>
        public Label OwnedTitle
        {
            set
            {
                m_TitleLabel = value;
                MIDETORPublic.Utility.LayoutLabel((Control)this, false);
            }
            get { return m_TitleLabel; }
        }
        #endregion

        #region IValidateable Members
        /// <summary>
        /// Same rule as the HTML editor: DifferentIsCCV only when Mustable is true and Text is null
        /// or empty, otherwise Ok.
        /// </summary>
        public MIDETORPublic.ValidatedType PerformValidate()
        {
            if (m_Mustable && string.IsNullOrEmpty(this.Text))
            {
                return MIDETORPublic.ValidatedType.DifferentIsCCV;
            }
            return MIDETORPublic.ValidatedType.Ok;
        }
        #endregion

        /// <summary>
        /// Base handling first, then LayoutLabel, so the layout call sees the updated location;
        /// OnSizeChanged does the same for size.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            MIDETORPublic.Utility.LayoutLabel((Control)this, false);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            MIDETORPublic.Utility.LayoutLabel((Control)this, false);
        }
    }
}
