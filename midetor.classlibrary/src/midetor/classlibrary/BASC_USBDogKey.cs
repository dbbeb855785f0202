/*
 * A user control that pairs a text box with a clickable picture; clicking the picture fills the
 * box with the ID returned by MIDETORUsbDogs.MIDETORUsbDogNT88.ReadMIDETORUsbID. The control's
 * Text property reads and writes the inner box, so validation and data binding see the box's
 * content. PerformValidate fails only when Mustable is set and that text is empty. Each
 * label-related setter, and every move or resize, calls Utility.LayoutLabel(this, false), so owned
 * labels are laid out again at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MIDETORPublic;
namespace midetor.classlibrary
{
    /// <summary>
    /// 读取读取加密狗的用户控件，有读取按钮
    /// </summary>
    [ToolboxBitmap(typeof(BASC_USBDogKey), "WinFormControlLibrary.Resources.BASC_USBDogKey.bmp")]
    [DesignTimeVisible(true)]
    public class BASC_USBDogKey : System.Windows.Forms.UserControl, MIDETORPublic.IValidateable
    {
        /// <summary>
        /// Container that owns the tooltip; it is released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtusbkey;
        private System.Windows.Forms.PictureBox picread;
        private System.Windows.Forms.ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (BASC_USBDogKey));
            this.txtusbkey = new System.Windows.Forms.TextBox();
            this.picread = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize) (this.picread)).BeginInit();
            this.SuspendLayout();
            // 
            // txtusbkey
            // 
            this.txtusbkey.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtusbkey.Location = new System.Drawing.Point(2, 1);
            this.txtusbkey.Name = "txtusbkey";
            this.txtusbkey.Size = new System.Drawing.Size(219, 21);
            this.txtusbkey.TabIndex = 0;
            this.txtusbkey.TextChanged += new System.EventHandler(this.txtusbkey_TextChanged);
            // 
            // picread
            // 
            this.picread.Dock = System.Windows.Forms.DockStyle.Right;
            this.picread.Image = ((System.Drawing.Image) (resources.GetObject("picread.Image")));
            this.picread.Location = new System.Drawing.Point(222, 0);
            this.picread.Name = "picread";
            this.picread.Size = new System.Drawing.Size(22, 23);
            this.picread.TabIndex = 1;
            this.picread.TabStop = false;
            this.toolTip1.SetToolTip(this.picread, "读取当前加密狗的信息");
            this.picread.Click += new System.EventHandler(this.picread_Click);
            // 
            // BASC_USBDogKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picread);
            this.Controls.Add(this.txtusbkey);
            this.Name = "BASC_USBDogKey";
            this.Size = new System.Drawing.Size(244, 23);
            ((System.ComponentModel.ISupportInitialize) (this.picread)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public BASC_USBDogKey()
        {
            InitializeComponent();
        }
        /// <summary>
        /// MaxLength is applied only when it is positive, so 0 or a negative value leaves the text
        /// box's own limit in place.
        /// </summary>
        public BASC_USBDogKey(int MaxLength, DataTable DT)
        {
            InitializeComponent();
            if (MaxLength > 0)
            {
                txtusbkey.MaxLength = MaxLength;
            }
        }
        /// <summary>
        /// Overridden so that get and set go to the inner text box instead of the user control's
        /// own text.
        /// </summary>
        public override string Text
        {
            get
            {
                return txtusbkey.Text;
            }
            set
            {
                txtusbkey.Text = value;
            }
        }
        [DefaultValue(false)]
        public bool Multiline
        {
            get
            {
                return this.txtusbkey.Multiline;
            }
            set
            {
                this.txtusbkey.Multiline = value;
            }
        }

        /// <summary>
        /// Replaces the whole text with the read result, which raises TextChanged and may write it
        /// to a binding.
        /// </summary>
        private void picread_Click(object sender, System.EventArgs e)
        {
            txtusbkey.Text = MIDETORUsbDogs.MIDETORUsbDogNT88.ReadMIDETORUsbID();
        }

        /// <summary>
        /// Read only by PerformValidate and false until set.
        /// </summary>
        bool m_Mustable = false;

        /// <summary>
        /// 数据是否必须填写，默认为False
        /// </summary>
        [DefaultValue(false), Category("Behavior"), Description("数据是否必须填写")]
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
        /// <summary>
        /// 描述信息.
        /// </summary>
        [DefaultValue(""), Category("Appearance"), Browsable(true), Description("用于界面提示的描述信息")]
        public string Descript
        {
            get { return m_Descript; }
            set { m_Descript = value; }
        }

        Label m_Label = null;
        [DefaultValue(null),
        Category("Appearance"),
        Description("该控件具备的Label并可自动调整Label的位置与大小")]
        public Label OwnedLabel
        {
            get { return m_Label; }
            set
            {
                // The label is stored before the layout call so that Utility.LayoutLabel can see
                // the new value.
                m_Label = value;
                Utility.LayoutLabel(this, false);
            }
        }

        LableLayout m_Layout;
        /// <summary>
        /// Label标签相对于控件的位置(左边、右边、上边、下边);
        /// </summary>
        [DefaultValue(typeof(LableLayout), "lrm_left"),
       Category("Layout"), Description("标签相对于控件的位置")]
        public LableLayout LabelLayout
        {
            get { return m_Layout; }
            // Re-runs the label layout at once, so the new position shows without waiting for a
            // move or resize.
            set { m_Layout = value; Utility.LayoutLabel(this, false);
            }
        }

        bool m_AutoLayoutLable;
        /// <summary>
        /// 是否自动调整Label的位置和大小
        /// </summary>
        [DefaultValue(true), Category("Layout"),
        Description("是否自动调整Label的位置与大小")]
        public bool AutoLayoutLabel
        {
            get { return m_AutoLayoutLable; }
            set
            {
                // Stored first so the layout call that follows uses the new setting.
                m_AutoLayoutLable = value;
                Utility.LayoutLabel(this, false);
            }
        }

        Label m_TitleLabel = null;
        /// <summary>
        /// 分组标题,将自动根据本控件宽度调整Label的宽度。
        /// 应将定位的锚点设置为Top, Left, Right三个方向。
        /// </summary>
        [DefaultValue(null), Category("Layout"), Description("分组标题")]
        public Label OwnedTitle
        {
            get { return m_TitleLabel; }
            set { m_TitleLabel = value; Utility.LayoutLabel(this, false); }
        }

        public MIDETORPublic.ValidatedType PerformValidate()
        {
            MIDETORPublic.ValidatedType Result = MIDETORPublic.ValidatedType.Normal;
            // A value of " " counts as filled, because IsNullOrEmpty does not trim; only null or
            // "" gives NotValidate.
            if (this.m_Mustable)
            {
                if (String.IsNullOrEmpty(this.Text))
                    Result = ValidatedType.NotValidate;
            }
            return Result;
        }
        /// <summary>
        /// 改变控件的位置.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLocationChanged(EventArgs e)
        {
            // The base call comes first so LocationChanged handlers run, then the owned labels are
            // moved to follow the control.
            base.OnLocationChanged(e);
            Utility.LayoutLabel(this, false);
        }
        /// <summary>
        /// 改变控件的大小。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Utility.LayoutLabel(this, false);
        }

        private void txtusbkey_TextChanged(object sender, EventArgs e)
        {
            // Only the first binding is checked, and its property name must equal "Text" in an
            // ordinal, case-sensitive compare. With that binding, each keystroke or read pushes
            // the value to the data source right away instead of waiting for validation.
            if (this.DataBindings.Count > 0
                && string.Compare(this.DataBindings[0].PropertyName, "Text") == 0)
            {
                this.DataBindings[0].WriteValue();
            }
        }
    }
}
