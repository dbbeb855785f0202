/*
 * A WinForms TextBox subclass that limits typing and pasting to characters that can form a number.
 * It stores the parsed result as an int or a decimal in m_Value. While focused it shows the raw
 * value; otherwise it shows the value formatted with m_Format. WndProc filters WM_CHAR and
 * WM_PASTE before the base control sees them. parseValue, which calls IsNumerical, is used by the
 * Text setter, OnLeave and PerformValidate, and it resets m_Value and m_InvalidValue on every
 * call. The label properties and the location and size events ask Utility.LayoutLabel to
 * reposition the attached labels.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data;
using System.Security.Permissions;
using System.Drawing.Design;

namespace midetor.classlibrary
{
    /// <summary>
    /// 适用于数值输入的TextBox
    /// 允许输入正负数值 在未选中状态下，格式化输出为指定的格式
    /// 可设置输出为整型数值 默认浮点型数值
    /// </summary>
    public class BASC_NUMTEXT : System.Windows.Forms.TextBox, MIDETORPublic.IValidateable,IWFPCtrlApp
    {
        /// <summary>
        /// Window message identifiers. WndProc handles only WM_CHAR and WM_PASTE; every other
        /// message reaches the base control through the default branch.
        /// </summary>
        private const int WM_CONTEXTMENU = 0x007B;
        private const int WM_CHAR = 0x0102;
        private const int WM_CUT = 0x0300;
        private const int WM_COPY = 0x0301;
        private const int WM_PASTE = 0x0302;
        private const int WM_CLEAR = 0x0303;
        private const int WM_UNDO = 0x0304;
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private bool isformat = true;

        //设计工具
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows "无效的输入值！" beside the box when parsing fails. OnLeave clears it once the text
        /// parses again.
        /// </summary>
        private System.Windows.Forms.ErrorProvider m_ErrTip;
        /// <summary>
        /// Chooses between int parsing and decimal parsing, and controls whether '.' is accepted.
        /// The constructor sets it to vtDouble.
        /// </summary>
        private MIDETORPublic.ValueTypes m_ValueType;
        /// <summary>
        /// Set by parseValue when the last parsed text was rejected. OnEnter and PerformValidate
        /// read it to decide whether the on-screen text is raw input or formatted output.
        /// </summary>
        private bool m_InvalidValue;
        /// <summary>
        /// Null when the text is empty or invalid. Otherwise it holds a boxed int in vtInteger mode
        /// or a boxed decimal in any other mode.
        /// </summary>
        private object m_Value;
        /// <summary>
        /// Passed to IFormattable.ToString when the control is not focused. Null yields the type's
        /// general format.
        /// </summary>
        private string m_Format;
        /// <summary>
        /// The dispose factory method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns m_ErrTip, so disposing it also disposes the error
            // provider.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_ErrTip = new System.Windows.Forms.ErrorProvider(this.components);
            this.components.Add(this.m_ErrTip);
            this.m_ErrTip.Clear();
            this.m_ErrTip.SetIconAlignment(this, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="MaxLength">控件允许录入的输入长度</param>
        /// <param name="DT">数据源源等相关信息 暂未用到 备用暂无意义</param>
        public BASC_NUMTEXT(int MaxLength, System.Data.DataTable DT)
        {
            // 设计工具
            this.InitializeComponent();
            // 总体长度限定为100 个字符
            MaxLength = (MaxLength < 0) ? 100 : MaxLength;
            // Width follows MaxLength but is clamped to 100..255. For example, MaxLength 20 gives
            // width 100 and MaxLength 300 gives width 255, while MaxLength itself stays 300. A
            // negative argument has already become 100 on the line above.
            this.Width = (MaxLength < 100) ? 100 : (MaxLength > 255) ? 255 : MaxLength;
            this.MaxLength = MaxLength;
            // 默认类型为浮点型数值
            this.m_ValueType = MIDETORPublic.ValueTypes.vtDouble;
        }

        #region 属性和方法
        /// <summary>
        /// 格式化类型
        /// </summary>
        /// <value>The text format.</value>
        public string TextFormat {
            get { return this.m_Format; }
            set { this.m_Format = value; }
        }



        [Description("是否执行格式化")]
        /// <summary>
        /// 格式化类型
        /// </summary>
        public bool IsFormat {
            get { return isformat; }
            set { this.isformat = value; }
        }
        private MIDETORCtrlApp _appCtrl;

        /// <summary>
        /// Created lazily on first read, so the getter never returns null unless null was assigned
        /// through the setter.
        /// </summary>
        public MIDETORCtrlApp appCtrl {
            get {
                if (_appCtrl == null) {
                    _appCtrl = new MIDETORCtrlApp();
                }
                return _appCtrl;
            }
            set { _appCtrl = value; }
        }


        /// <summary>
        /// 重载原始属性 通过设置Text属性改变控件内容
        /// </summary>
        public override string Text {
            get { return base.Text; }
            set {
                // 校验传入数据的正确性
                if (this.parseValue(value)) {
                    // 如果控件有焦点
                    if (this.Focused) {
                        // Focused means the user is editing, so the unformatted value is shown to
                        // keep it re-parseable.
                        base.Text = this.valueToString();
                    }
                    // 没有焦点 继续格式化处理
                    else {
                        base.Text = this.valueToString(m_Format);
                    }
                }
                else {
                    // On rejection the trimmed raw text stays visible so it can be corrected, and
                    // the error icon is set.
                    base.Text = value.Trim();
                    this.m_ErrTip.SetError(this, "无效的输入值！");
                }
            }
        }

        /// <summary>
        /// 检测赋给属性的值是否可以接受
        /// </summary>
        /// <param name="value">待解析值</param>
        /// <returns>是否可行</returns>
        private bool parseValue(string value)
        {
            // 异常BOOL
            this.m_InvalidValue = false;
            // 控件返回值初始化为空
            this.m_Value = null;
            // 非数值情况 标记异常返回False
            if (this.IsNumerical(value) == false) {
                // Empty or null input counts as numeric here. It passes this check and returns
                // true with m_Value left null.
                this.m_InvalidValue = true;
                return false;
            }

            // 如果输入值是空的 返回
            if (value == null || value == string.Empty) { return true; }

            //创建整型返回值对象
            if (this.m_ValueType == MIDETORPublic.ValueTypes.vtInteger) {
                // In vtInteger mode, "12.5" passes IsNumerical because dots are only counted in
                // vtDouble mode, but int.TryParse fails here. Out-of-range input such as
                // "99999999999" fails here too.
                int theInt;

                //转换整型对象 失败 标记异常返回False
                if (int.TryParse(value, out theInt) == false) {
                    this.m_InvalidValue = true;
                    return false;
                }
                this.m_Value = theInt;
            }
            else {
                // Any type other than vtInteger, including vtDouble, is parsed as decimal, so
                // m_Value holds a decimal rather than a double.
                decimal theDecimal;
                //转换浮点型对象 失败 标记异常返回False
                if (decimal.TryParse(value, out theDecimal) == false) {
                    this.m_InvalidValue = true;
                    return false;
                }
                this.m_Value = theDecimal;
            }
            return true;
        }

        /// <summary>
        /// 控件返回值 设置以后可以刷新控件内容
        /// </summary>
        public object Value {
            get { return this.m_Value; }
            set {
                // The value is stored as given, without a type check and without touching
                // m_InvalidValue. A value that is not IFormattable displays as an empty string.
                this.m_Value = value;
                // 根据控件是否聚焦 判断是否需要同值格式化
                if (this.Focused) {
                    base.Text = this.valueToString();
                }
                else {
                    base.Text = this.valueToString(m_Format);
                }
            }
        }

        /// <summary>
        /// 判断一个字符串剪切板中的字符串是否可以加入到目前的数字字符串中
        /// </summary>
        /// <param name="ClipboardText">剪切板中的字符串</param>
        /// <returns></returns>
        private bool MatchNumber(string ClipboardText)
        {
            // Predicts the text a paste would produce and checks it before the base control
            // inserts anything. Empty clipboard text is rejected.
            if ((ClipboardText == null) || (ClipboardText == string.Empty)) {
                return false;
            }
            int i;
            string ChkNum = "-0.123456789";
            // The minus rules apply to the pasted text only: a lone "-" or a second '-' rejects
            // it.
            i = ClipboardText.IndexOf(ChkNum[0]);
            if (i >= 0) {
                if ((ClipboardText.Length == 1) || (ClipboardText.IndexOf(ChkNum[0], i + 1) > 0)) {
                    return false;
                }
            }
            // The merged string replaces the current selection with the pasted text. For example,
            // with "12" and the caret at the end, pasting "3.4" gives "123.4".
            string ss = base.Text.Substring(0, this.SelectionStart) + ClipboardText + base.Text.Substring(this.SelectionStart + base.SelectionLength);
            i = ss.IndexOf(ChkNum[2]);
            if (i != -1) {
                // A dot is allowed once in vtDouble mode and never in any other mode, so "123.4"
                // is rejected in vtInteger mode.
                if (this.m_ValueType == MIDETORPublic.ValueTypes.vtDouble) {
                    i = ss.IndexOf(ChkNum[2], i + 1);
                    if (i != -1) {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            // Every character of the merged string must be a digit, '-' or '.'.
            for (int k = 0; k < ss.Length; k++) {
                i = ChkNum.IndexOf(ss[k]);
                if (i < 0) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 判断一个字符串是否可以由目前的输入框构成数字
        /// </summary>
        /// <param name="NumberText">传入的字符串</param>
        /// <returns>是否是数字</returns>
        private bool IsNumerical(string NumberText)
        {
            // Null and empty return true, so parseValue treats a cleared box as valid with a null
            // value.
            if ((NumberText == null) || (NumberText == string.Empty)) {
                return true;
            }
            int i;
            string ChkNum = "-0.123456789";
            i = NumberText.IndexOf(ChkNum[0]);
            if (i >= 0) {
                // A lone "-" is rejected, and so is any second '-'. A single '-' in the middle, as
                // in "1-2", passes here but fails the later TryParse.
                if ((NumberText.Length == 1) || (NumberText.IndexOf(ChkNum[0], i + 1) > 0)) {
                    return false;
                }
            }
            // Dots are limited to one only in vtDouble mode. In vtInteger mode a dot passes this
            // check and is rejected by int.TryParse instead.
            if (this.m_ValueType == MIDETORPublic.ValueTypes.vtDouble) {
                i = NumberText.IndexOf(ChkNum[2]);
                if (i != -1) {
                    i = NumberText.IndexOf(ChkNum[2], i + 1);
                    if (i != -1) {
                        return false;
                    }
                }
            }
            for (int k = 0; k < NumberText.Length; k++) {
                i = ChkNum.IndexOf(NumberText[k]);
                if (i < 0) {
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// 英文输入法下输入负数字符 设置： 如下解决
        /// 解决输入负号 '-'问题
        /// 解决输入 '.'问题
        /// 添加了全角符号与数字输入的转化
        /// "全角转半角" "复制文本,禁止输入非数字文本"
        /// </summary>
        /// <param name="m">WM消息</param>
        protected override void WndProc(ref Message m)
        {
            // Characters are filtered by deciding whether to forward the message to base.WndProc.
            // Anything not forwarded never reaches the text.
            switch (m.Msg)
            {
                case WM_CHAR:
                    // Maps the same full-width minus, full stop and digits that the paste branch
                    // replaces to their ASCII codes, so the checks below see ordinary characters.
                    switch ((ushort)(int)m.WParam)
                    {
                        case 0xFF0D:
                            {
                                m.WParam = (IntPtr)45;
                                break;
                            }
                        case 0x3002:
                            {
                                m.WParam = (IntPtr)46;
                                break;
                            }
                        case 0xFF11:
                            {
                                m.WParam = (IntPtr)49;
                                break;
                            }
                        case 0xFF12:
                            {
                                m.WParam = (IntPtr)50;
                                break;
                            }
                        case 0xFF13:
                            {
                                m.WParam = (IntPtr)51;
                                break;
                            }
                        case 0xFF14:
                            {
                                m.WParam = (IntPtr)52;
                                break;
                            }
                        case 0xFF15:
                            {
                                m.WParam = (IntPtr)53;
                                break;
                            }
                        case 0xFF16:
                            {
                                m.WParam = (IntPtr)54;
                                break;
                            }
                        case 0xFF17:
                            {
                                m.WParam = (IntPtr)55;
                                break;
                            }
                        case 0xFF18:
                            {
                                m.WParam = (IntPtr)56;
                                break;
                            }
                        case 0xFF19:
                            {
                                m.WParam = (IntPtr)57;
                                break;
                            }
                        case 0xFF10:
                            {
                                m.WParam = (IntPtr)48;
                                break;
                            }
                    }
                    // ASCII codes after mapping: 45 is '-', 48–57 are digits, 8 is backspace and
                    // 46 is '.'.
                    int ch_Char = (int)m.WParam;
                    bool isMachNumber = (ch_Char == 45);
                    bool isInt = (ch_Char) >= 48 && ch_Char <= 57;
                    bool isBackSpace = (ch_Char == 8);
                    bool isPoint = (ch_Char == 46);
                    bool isKey = ((ch_Char) == 24 || (ch_Char) == 22 || (ch_Char) == 26 || (ch_Char) == 3);//ctrl+x ctrl+v ctrl+z ctrl+c

                    // Digits, backspace and the listed Ctrl shortcuts are forwarded as typed. Any
                    // character matched by none of the conditions below is dropped.
                    if (isInt || isBackSpace || isKey)
                    {
                        base.WndProc(ref m);
                    }
                    if (isMachNumber)
                    {
                        // '-' is accepted only with the caret at position 0 and only when the text
                        // has no '-' yet. This holds even if the existing '-' is selected.
                        if (this.SelectionStart != 0)
                        {
                            return;
                        }
                        if (this.Text.IndexOf('-') >= 0)
                        {
                            return;
                        }
                        base.WndProc(ref m);
                        return;
                    }
                    // '.' is accepted only in vtDouble mode and only when the text has no '.' yet.
                    if (isPoint && (this.Text.IndexOf('.') < 0) && (this.m_ValueType == MIDETORPublic.ValueTypes.vtDouble))
                    {
                        base.WndProc(ref m);
                    }

                    //CTRL + A 全选
                    if ((int)m.WParam == 1)
                    {
                        this.SelectAll();
                    }
                    break;

                case WM_PASTE:
                    // Paste is intercepted so pasted text follows the same rules as typed text.
                    IDataObject iData = Clipboard.GetDataObject();

                    if (iData.GetDataPresent(DataFormats.Text))
                    {
                        string str = (string)iData.GetData(DataFormats.Text);
                        str = str.Replace('－', '-');
                        str = str.Replace('。', '.');
                        str = str.Replace('１', '1');
                        str = str.Replace('２', '2');
                        str = str.Replace('３', '3');
                        str = str.Replace('４', '4');
                        str = str.Replace('５', '5');
                        str = str.Replace('６', '6');
                        str = str.Replace('７', '7');
                        str = str.Replace('８', '8');
                        str = str.Replace('９', '9');
                        str = str.Replace('０', '0');
                        // The normalized text is written back to the system clipboard, so the base
                        // paste inserts the converted characters. This replaces whatever was on
                        // the clipboard.
                        Clipboard.SetDataObject(str);
                        if (this.MatchNumber(str))
                        {
                            base.WndProc(ref m);
                            break;
                        }
                    }
                    // A rejected paste, or clipboard data without text, is swallowed: the message
                    // is not forwarded and the result is zero.
                    m.Result = IntPtr.Zero;
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// 事件OnEnter
        /// 切换显示为非格式化内容
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnEnter(System.EventArgs e)
        {
            // 如果控件异常 返回
            if (this.m_InvalidValue) { return; }
            // 转换显示为非格式化内容
            base.Text = this.valueToString();
            // Runs only when the stored value is valid. When it is invalid, the method returns
            // before base.OnEnter, so the raw text stays as it is and the Enter event is not
            // raised.
            this.SelectAll();
            base.OnEnter(e);
        }

        /// <summary>
        /// 离开箱体 转换为格式化显示
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLeave(System.EventArgs e)
        {
            // Parses the raw text left by editing and then formats it. For example, with m_Format
            // "0.00" and a '.' decimal separator, "3.5" becomes "3.50".
            base.OnLeave(e);
            // 转换倒换格式化失败
            if (!parseValue(this.Text)) {
                this.m_ErrTip.SetError(this, "无效的输入值！");
            }
            else {
                this.m_ErrTip.SetError(this, null);
                // 正确输出
                base.Text = this.valueToString(this.m_Format);
            }
        }

        /// <summary>
        /// 格式化转化成指定格式字符串
        /// </summary>
        ///  <param name="formatText">格式化字符串</param>
        /// <returns>显示的字符串</returns>
        private string valueToString(string formatText = null)
        {
            // Int and decimal both implement IFormattable. The null provider means the current
            // culture is used, and a null format gives the general form.
            System.IFormattable v = this.m_Value as System.IFormattable;
            return v != null ? v.ToString(formatText, null) : string.Empty;
        }

        private bool m_Mustable;
        /// <summary>
        /// When true, PerformValidate reports an empty box as a warning.
        /// </summary>
        public bool Mustable {
            get { return m_Mustable; }
            set { m_Mustable = value; }
        }

        private string m_Descript;
        public string Descript {
            get { return m_Descript; }
            set { m_Descript = value; }
        }

        private System.Windows.Forms.Label m_Label;
        /// <summary>
        /// This setter, like the other label setters and the location and size handlers, calls
        /// Utility.LayoutLabel so the attached labels follow the control.
        /// </summary>
        public System.Windows.Forms.Label OwnedLabel {
            get { return m_Label; }
            set {
                m_Label = value;
                MIDETORPublic.Utility.LayoutLabel(this);
            }
        }
        private MIDETORPublic.LableLayout m_Layout;
        public MIDETORPublic.LableLayout LabelLayout {
            get { return m_Layout; }
            set {
                m_Layout = value;
                MIDETORPublic.Utility.LayoutLabel(this);
            }
        }
        private bool m_AutoLayoutLable;
        public bool AutoLayoutLabel {
            get { return m_AutoLayoutLable; }
            set {
                m_AutoLayoutLable = value;
                MIDETORPublic.Utility.LayoutLabel(this);
            }
        }
        private System.Windows.Forms.Label m_TitleLabel;
        public System.Windows.Forms.Label OwnedTitle {
            get { return m_TitleLabel; }
            set {
                m_TitleLabel = value;
                MIDETORPublic.Utility.LayoutLabel(this);
            }
        }

        /// <summary>
        /// Verifies and validates the display data. 
        /// Also performs any complex operations without causing side effects.
        /// </summary>
        /// <returns>Returns the ValidatedType enum.</returns>
        public MIDETORPublic.ValidatedType PerformValidate()
        {
            // invalid, error
            // 未聚焦时显示的是由 m_Value 格式化的文本，无需再次解析
            if ((this.Focused || this.m_InvalidValue) && !this.parseValue(this.Text))
                return MIDETORPublic.ValidatedType.ValidatedError;
            // missing, warning
            if (this.m_Mustable && string.IsNullOrEmpty(this.Text))
                return MIDETORPublic.ValidatedType.ValidatedWarning;
            // valid, correct
            return MIDETORPublic.ValidatedType.ValidatedSuccess;
        }
        /// <summary>
        /// Keeps the attached labels positioned when the control moves.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            MIDETORPublic.Utility.LayoutLabel(this);
        }

        /// <summary>
        /// Keeps the attached labels positioned when the control is resized.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            MIDETORPublic.Utility.LayoutLabel(this);
        }
    }








}
