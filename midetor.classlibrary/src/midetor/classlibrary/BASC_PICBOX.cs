/*
 * A DevExpress picture editor that zooms its image and joins the same validation and label-layout
 * scheme as the other controls. Its Text holds a string that is handed to LoadAsync on each set,
 * after which its own TextChanged subscribers are called. A required box validates as a warning
 * while no image is loaded.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using System.Drawing.Imaging;

using MIDETORPublic;

namespace midetor.classlibrary
{
    public class BASC_PICBOX : DevExpress.XtraEditors.PictureEdit,IValidateable,IWFPCtrlApp
    {
        #region 构造函数
        public BASC_PICBOX()
        {
            this.Properties.SizeMode = PictureSizeMode.Zoom;
        }
        public BASC_PICBOX(int MaxLength, DataTable DT)
        {
            // A negative length becomes 100, and the width is then clamped to 100..255: -5 gives
            // 100, 50 gives 100, 180 gives 180, 300 gives 255. The height is fixed at 20.
            MaxLength = MaxLength < 0 ? 100 : MaxLength;
            this.Width = MaxLength < 100 ? 100 : MaxLength > 255 ? 255 : MaxLength;
            this.Height = 20;
            this.Properties.SizeMode = PictureSizeMode.Zoom;
        }
        #endregion
        #region IWFPCtrlApp 成员
        private string Str_Text;
        MIDETORCtrlApp _appCtrl;
        EventHandler onTextChanged;
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Disposes the component container only on an explicit Dispose and only when it was
        /// created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Created on first read if none was assigned, so the getter never returns null.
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
        /// <summary>
        /// Text keeps its own string rather than the base text. Each set passes the value to
        /// LoadAsync and then raises this class's TextChanged, even when the value is unchanged.
        /// </summary>
        public override string Text
        {
            get { return Str_Text; }
            set
            {
                Str_Text = value; LoadAsync(value);
                EventHandler handler = onTextChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Subscribers added here are kept in onTextChanged and are called only by the Text setter
        /// above.
        /// </summary>
        public event EventHandler TextChanged
        {
            add
            {
                onTextChanged += value;
            }
            remove
            {
                onTextChanged -= value;
            }
        }
        #endregion
        #region IValidateable 成员

        bool m_Mustable = false;

        public bool Mustable
        {
            get { return m_Mustable; }
            set { m_Mustable = value; }
        }

        string m_Descript;

        public string Descript
        {
            get { return m_Descript; }
            set { m_Descript = value; }
        }

        Label m_Label;

        public Label OwnedLabel
        {
            get { return m_Label; }
            set
            {
                m_Label = value;
                Utility.LayoutLabel(this, false);
            }
        }

        LableLayout m_Layout = LableLayout.LEFT_OUTSIDE;

        public LableLayout LabelLayout
        {
            get { return m_Layout; }
            set
            {
                m_Layout = value;
                Utility.LayoutLabel(this, false);
            }
        }

        bool m_AutoLayoutLable = true;

        public bool AutoLayoutLabel
        {
            get { return m_AutoLayoutLable; }
            set
            {
                m_AutoLayoutLable = value;
                Utility.LayoutLabel(this, false);
            }
        }

        Label m_TitleLabel;

        public Label OwnedTitle
        {
            get { return m_TitleLabel; }
            set
            {
                m_TitleLabel = value;
                Utility.LayoutLabel(this, false);
            }
        }

        /// <summary>
        /// Required boxes warn while Image is null; every other case returns NOT_VALIDATE.
        /// </summary>
        public ValidatedType PerformValidate()
        {
            if (m_Mustable)
            {
                if (Image == null)
                {
                    return ValidatedType.WARNING;
                }
            }

            return ValidatedType.NOT_VALIDATE;
        }

        #endregion

        /// <summary>
        /// Keeps attached labels laid out after the box moves or resizes.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            Utility.LayoutLabel(this, false);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Utility.LayoutLabel(this, false);
        }
    }
}
