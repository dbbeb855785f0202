/*
 * Wraps a multiline text box for entering a short message and shows how many characters were typed
 * and how many message parts they would take. Each text change runs ModifyMessage, which recounts
 * from the trimmed text and rewrites the status label, and then copies the box's text into the
 * control's own Text. Text set from code goes through the inner box, so the same recount happens.
 * Required-field validation and label placement follow the same pattern as BASC_CODSLIST.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace midetor.classlibrary
{
    public partial class BASC_SMSTextBox : UserControl, MIDETORPublic.IValidateable
    {


        public BASC_SMSTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A negative length falls back to 343 characters. ModifyMessage runs at once so the status
        /// label is filled before the control loads.
        /// </summary>
        public BASC_SMSTextBox(int MaxLength, DataTable DT)
        {
            InitializeComponent();
            SmsText.MaxLength = MaxLength < 0 ? 343 : MaxLength;
            ModifyMessage();
        }

        /// <summary>
        /// 短信片数
        /// </summary>
        /// 
        private Int32 _SmsSplit = 0;
        public Int32 SmsLength
        {
            set { _SmsLength = value; }
            get { return _SmsLength; }
        }


        /// <summary>
        /// 实际总长度
        /// </summary>
        private Int32 _SmsRealLength = 0;

        /// <summary>
        /// 短信标题
        /// </summary>
        private String _SmsTitle = "";

        /// <summary>
        /// 短信息信
        /// </summary>
        private String _SmsMsg = "";

        /// <summary>
        /// 允许短信长度
        /// </summary>
        private Int32 _SmsLength = 66;


        public override String Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Skips work when the value is unchanged. Setting the inner box fires TextChanged,
                // which stores its untrimmed text, so the trimmed copy is written afterwards and
                // is what Text finally returns.
                if (base.Text != value) //自已引用自已，验证用
                {
                    SmsText.Text = value;
                    base.Text = SmsText.Text.Trim();
                }
            }
        }

        /// <summary>
        /// The fixed placeholder is immediately replaced by the counts ModifyMessage computes.
        /// </summary>
        private void BASC_SMSTextBox_Load(object sender, EventArgs e)
        {
            label2.Text = "已录入字数 【0】 个字,占用【0】条短信";
            ModifyMessage();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            ModifyMessage();
            base.Text = SmsText.Text;
        }

        /// <summary>
        /// Counts the trimmed message length plus the title length. Blank text gives 0 parts and
        /// 1..70 characters give 1. Longer text is split into 67-character parts, rounded up: 71 is
        /// 1 remainder 4, so 2; 134 is exactly 2; 135 gives 3. The label shows only the message
        /// length, without the title.
        /// </summary>
        private void ModifyMessage()
        {
            this._SmsMsg = SmsText.Text.Trim();
            _SmsRealLength = _SmsMsg.Length + _SmsTitle.Length;
            if (SmsText.Text.Trim() == "")
            {
                _SmsSplit = 0;
            }
            else if (_SmsRealLength <= 70 && _SmsRealLength > 0)
            {
                _SmsSplit = 1;
            }
            else if (_SmsRealLength > 70)
            {
                _SmsSplit = _SmsRealLength / 67;
                if (_SmsRealLength % 67 > 0)
                    _SmsSplit++;
            }
            label2.Text = String.Format("已录入字数【{0}】个,占用【{1}】条短信",
                _SmsMsg.Length, _SmsSplit);

        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only plain Ctrl+A selects everything; Ctrl+Shift+A and other combinations are left
            // to the text box.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                ((TextBox)sender).SelectAll();
            }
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
        bool m_AutoLayoutLable = true;//因为该控件相对高度较大，该属性级联效果要差一些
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
        /// <summary>
        /// Label layout is redone whenever the control moves or resizes, and whenever any label
        /// property is set.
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
        #endregion
    }
}
