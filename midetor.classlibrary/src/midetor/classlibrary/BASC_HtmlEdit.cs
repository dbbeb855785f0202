/*
 * Wraps an HTML editor control as a validatable form field: its text is read from the editor's
 * DocumentText, PerformValidate reports a required field left empty, and label, layout and title
 * settings are kept alongside it. Every change to those settings, and every move or resize, calls
 * MIDETORPublic.Utility.LayoutLabel on the control with false.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace midetor.classlibrary
{
    /// <summary>
    /// 基本的控件-可验证控件 
    /// </summary>
    public class BASC_HtmlEdit : WinHtmlControl.Editor, MIDETORPublic.IValidateable
    {
        private IContainer components = null;

        public BASC_HtmlEdit()
        {
            InitializeComponent();
        }

        public BASC_HtmlEdit(int MaxLength, DataTable DT)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a getter is overridden, and it returns the editor's DocumentText, so
        /// PerformValidate checks the HTML document content.
        /// </summary>
        public override string Text
        {
            get
            {
                return this.DocumentText;
            }
        }

        #region Editor Mustable
        /// <summary>
        /// Read by PerformValidate; when true, an empty Text fails validation.
        /// </summary>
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
            // Like the layout, auto-layout and title setters below, this stores the value first
            // and only then calls LayoutLabel, so that call sees the new setting.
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
        /// Returns DifferentIsCCV only when Mustable is true and Text is null or empty; every other
        /// case, including Mustable false with empty text, returns Ok. Whitespace-only text counts
        /// as non-empty.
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
        /// The base handler runs first so the new location is in place before LayoutLabel is
        /// called; OnSizeChanged below keeps the same order for size changes.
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

        /// <summary>
        /// components is created by InitializeComponent, which both constructors call; the null
        /// check lets Dispose run even if construction stopped before that.
        /// </summary>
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
    }
}
