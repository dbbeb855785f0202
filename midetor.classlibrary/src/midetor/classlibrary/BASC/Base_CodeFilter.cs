/*
 * A read-only text box that stores a comma-separated list of codes and shows their names, with a
 * "..." button drawn at its right edge. Pressing the button raises BeforeButtonClick, which can
 * cancel; otherwise it opens frmSelector on the dictionary table and the current codes, and OK
 * replaces the codes. The button is pressed by mouse, or by Space or Enter after Tab has moved
 * focus onto it. On Windows the client area is narrowed by 30 pixels and the button is painted in
 * that non-client strip through the window DC; on Mono it is painted over the client area after
 * the normal paint. The validation and label members keep attached labels positioned through
 * Utility.LayoutLabel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Data;

using MIDETORPublic;

namespace midetor.classlibrary.BASC
{
	/// <summary>
	/// Base_CodeFilter 的摘要说明。
	/// </summary>
	public class Base_CodeFilter : TextBox, IValidateable,IWFPCtrlApp,IDataCode
    {
        /// <summary>
        /// Win32 message and hit-test codes handled in WndProc; HTCLIENT is returned from
        /// WM_NCHITTEST so the button strip is treated as client area.
        /// </summary>
        const int WM_NCCALCSIZE = 0x0083;
        const int WM_NCPAINT = 0x0085;
        const int WM_PAINT = 0x000F;
        const int WM_KEYUP = 0x0101;
        const int WM_NCLBUTTONDOWN = 0xA1;
        const int WM_NCLBUTTONUP = 0xA2;
        const int WM_NCHITTEST = 0x84;
        const int HTCLIENT = 1;
        // Mono has no user32 and no drawable non-client area: the button is drawn over the client area.
        static readonly bool onMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Backing delegate for BeforeButtonClick; performClick reads it directly.
        /// </summary>
        private System.EventHandler<CancelSelectorButtonClickEventArgs> be;

        public event EventHandler<CancelSelectorButtonClickEventArgs> BeforeButtonClick
        {
            // Lock-free add: combines value with a snapshot and retries if another thread replaced
            // be between the read and the CompareExchange, so no concurrent subscription is lost.
            add
            {
                EventHandler<CancelSelectorButtonClickEventArgs> handler = be;
                System.EventHandler<CancelSelectorButtonClickEventArgs> comparand;
                do
                {
                    comparand = handler;
                    System.EventHandler<CancelSelectorButtonClickEventArgs> value2 = (EventHandler<CancelSelectorButtonClickEventArgs>)
                        Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<CancelSelectorButtonClickEventArgs>>(ref be, value2, comparand);
                }
                while ((object)handler != (object)comparand);
            }

            // Same retry loop as add, using Delegate.Remove instead of Combine.
            remove
            {
                EventHandler<CancelSelectorButtonClickEventArgs> handler = be;
                System.EventHandler<CancelSelectorButtonClickEventArgs> comparand;
                do
                {
                    comparand = handler;
                    System.EventHandler<CancelSelectorButtonClickEventArgs> value2 = (EventHandler<CancelSelectorButtonClickEventArgs>)
                        Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<CancelSelectorButtonClickEventArgs>>(ref be, value2, comparand);
                }
                while ((object)handler != (object)comparand);
            }
        }

        /// <summary>
        /// m_BtnIsDown draws the button pressed and arms a click on release; m_BtnFocus means
        /// keyboard focus is on the button rather than the text, and draws a focus rectangle.
        /// </summary>
        bool m_BtnIsDown = false;
        bool m_BtnFocus = false;

        /// <summary>
        /// The codes themselves, as set through Text or returned by the selector; base.Text holds
        /// only the names shown.
        /// </summary>
        string m_Values;

        DataTable m_DataSource;
        private string m_Title;


        /// <summary>
        /// CodeFilter
        /// </summary>
        /// <param name="MaxLength">传入多少个字符，有些时候与下层数据库名称的位数有关</param>
        /// <param name="DT">字典表，里面装的是全部的可能选择的数据项目</param>
        public Base_CodeFilter(string title,int MaxLength, DataTable DT)
        {
            // Read-only so the shown names cannot be typed over; codes change only through the
            // Text setter or the selector dialog.
            ReadOnly = true;
            this.MaxLength = MaxLength;
            m_DataSource = DT;
            m_Title = title;
        }

        #region override

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Button rectangle in client coordinates: 30 wide, inset 2 px from top, right and bottom.
        /// For Width 120 and Height 24 it is (88, 2, 30, 20). The 30 must match the width reserved
        /// in NcClaSize.
        /// </summary>
        private Rectangle getBtnBounds()
        {
            int btnWidth = 30;
            Rectangle rect = new Rectangle(Width - btnWidth - 2, 2, btnWidth, Height - 4);

            return rect;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A click needs both press and release on the button: releasing outside the bounds
            // only clears the pressed state.
            if (m_BtnIsDown)
            {
                m_BtnIsDown = false;
                if (getBtnBounds().Contains(e.Location))
                {
                    performClick(e);
                }
                Invalidate();
            }
            base.OnMouseUp(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Space or Enter only presses the button while it holds focus; otherwise keys go to
            // the text box as normal.
            if (m_BtnFocus)
            {
                if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
                {
                    m_BtnIsDown = true;
                    Invalidate();
                }
            }
            base.OnKeyDown(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // The click fires on key release, and only if the press began on the button, mirroring
            // the mouse path.
            if (m_BtnFocus && m_BtnIsDown)
            {
                if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
                {
                    performClick(e);
                    m_BtnIsDown = false;
                    Invalidate();
                }
            }
            base.OnKeyUp(e);
        }
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                // Tab is a two-step cycle: from the text it moves focus onto the button and is
                // consumed; from the button it clears button focus and falls through so the base
                // moves to the next control.
                case Keys.Tab:
                    if (!m_BtnFocus)
                    {
                        m_BtnFocus = true;
                        this.Invalidate();
                        return true;
                    }
                    else
                    {
                        m_BtnFocus = false;
                        this.Invalidate();
                    }

                    break;
                // Shift+Tab from the button returns focus to the text part and is consumed; from
                // the text part the base handles it.
                case Keys.Tab | Keys.Shift:
                    if (m_BtnFocus)
                    {
                        m_BtnFocus = false;
                        Invalidate();
                        return true;
                    }
                    break;
                case Keys.Control | Keys.A:
                    this.SelectAll();
                    break;
            }

            return base.ProcessDialogKey(keyData);
        }
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Reporting HTCLIENT over the button makes Windows send ordinary mouse messages,
                // so OnMouseDown and OnMouseUp see clicks on it; the cursor becomes an arrow there
                // and an I-beam elsewhere.
                case WM_NCHITTEST:
                    Rectangle screenBounds = RectangleToScreen(getBtnBounds());
                    if (screenBounds.Contains(Cursor.Position))
                    {
                        this.Cursor = Cursors.Default;
                        m.Result = (IntPtr)HTCLIENT;
                        return;
                    }
                    else
                    {
                        this.Cursor = Cursors.IBeam;
                    }
                    break;
                // Windows only: narrows the client rectangle to leave room for the button.
                case WM_NCCALCSIZE:
                    if (!onMono) NcClaSize(ref m);
                    break;
                case WM_PAINT:
                case WM_NCPAINT:
                    // On Mono the base paints first and the button is drawn on top; returning
                    // keeps base.WndProc from running a second time. On Windows the button is
                    // painted first, then the message goes on to the base.
                    if (onMono) { base.WndProc(ref m); NcPaint(ref m); return; }
                    NcPaint(ref m);
                    break;
            }

            base.WndProc(ref m);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (getBtnBounds().Contains(e.Location))
            {
                // Pressing on the button gives it focus and arms it; pressing elsewhere moves
                // focus back to the text part.
                m_BtnFocus = true;
                m_BtnIsDown = true;
            }
            else
            {
                m_BtnFocus = false;
            }
            Invalidate();
            base.OnMouseDown(e);
        }

        #endregion

        /// <summary>
        /// 显示的文本不是值，而是名称
        /// </summary>
        public override string Text
        {
            get
            {
                // Returns the codes, not the names shown; an unset value reads as an empty string,
                // which PerformValidate relies on.
                return m_Values ?? "";
            }
            set
            {
                convertToText(value);
            }
        }

        /// <summary>
        /// Keeps the codes and shows their names, each followed by a comma: codes "01,02" with
        /// names A and B show as "A,B,". Setting the base text changes only what is shown.
        /// </summary>
        private void convertToText(string values)
        {
            // Codes are stored before the empty check, so a null or empty value clears both the
            // codes and the display.
            m_Values = values;

            if (string.IsNullOrEmpty(values))
            {
                base.Text = "";
                return;
            }

            StringBuilder sb = new StringBuilder();

            // Each piece, empty ones included, is looked up on its own and followed by a comma.
            string[] valueArray = values.Split(',');
            for (int i = 0; i < valueArray.Length; i++ )
            {
                string item = findText(valueArray[i]);
                sb.Append(item);
                sb.Append(',');
            }

            base.Text = sb.ToString();
        }

        /// <summary>
        /// Maps one code to its name: a case-insensitive match on column objname returns that row's
        /// objjc. With no table, no objjc column or no match, the code itself is shown.
        /// </summary>
        private string findText(string value)
        {
            if (m_DataSource == null)
            {
                return value;
            }

            int i;
            if (m_DataSource.Columns.Contains("objjc"))
            {
                // Linear scan; if several rows match, the first one wins.
                for (i = 0; i < m_DataSource.Rows.Count; i++)
                {
                    string objname = m_DataSource.Rows[i]["objname"].ToString();
                    if (string.Compare(objname, value, true) == 0)
                    {
                        return m_DataSource.Rows[i]["objjc"].ToString();
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// 字典数据表
        /// </summary>
        public DataTable DataCode
        {
            get { return m_DataSource; }
            set
            {
                // Re-runs the conversion so the shown names follow the new table; the stored codes
                // do not change.
                m_DataSource = value;
                convertToText(m_Values);
            }
        }

        #region private method
        /// <summary>
        /// All BeforeButtonClick handlers share one args object, so any of them can set Cancel, and
        /// the value left after all have run decides; with Cancel true the dialog never opens.
        /// </summary>
        private void performClick(EventArgs e)
        {
            //判断事件
            if (be != null)
            {
                CancelSelectorButtonClickEventArgs e1 = new CancelSelectorButtonClickEventArgs();
                be(this, e1);

                if (e1.Cancel)
                {
                    return; //取消 按钮的点击
                }
            }

            // The selector gets the table and the current codes; only DialogResult.OK writes back,
            // so cancelling or closing keeps the old codes. The using disposes the dialog once it
            // closes.
            using (frmSelector f = new frmSelector())
            {
                f.DataSource = m_DataSource;
                f.CodeValues = m_Values;
                if (! string.IsNullOrEmpty(m_Title))
                {
                    f.Text = m_Title;
                }

                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    convertToText(f.CodeValues);
                }
            }
        }

        private void NcPaint(ref Message m)
        {
            // On Windows a window DC is taken so drawing can reach the non-client strip, and it is
            // released at the end; on Mono the window handle itself goes to Graphics.FromHwnd.
            IntPtr hdc = onMono ? m.HWnd : GetWindowDC(m.HWnd);
            Rectangle rect = getBtnBounds();
            if (hdc != IntPtr.Zero)
            {
                // The width is fixed at 30, so this only skips controls 6 px tall or less, where
                // Height - 4 is at most 2.
                if (rect.Width > 2 && rect.Height > 2)
                {
                    //绘制按钮
                    System.Windows.Forms.VisualStyles.PushButtonState state = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                    if (m_BtnIsDown)
                    {
                        state = System.Windows.Forms.VisualStyles.PushButtonState.Pressed;
                    }

                    using (Graphics g = onMono ? Graphics.FromHwnd(hdc) : Graphics.FromHdc(hdc))
                    {
                        // Clip to the button so the parent background and the text cannot spill
                        // onto the text area.
                        g.SetClip(rect);

                        ButtonRenderer.DrawParentBackground(g, rect, this);
                        ButtonRenderer.DrawButton(g, rect, state);
                        TextRenderer.DrawText(g, "...", this.Font, rect, SystemColors.WindowText);

                        if (m_BtnFocus)
                        {
                            // Inset the focus rectangle 2 px so it sits inside the button border.
                            rect.Inflate(-2, -2);

                            ControlPaint.DrawFocusRectangle(g, rect);
                        }
                    }
                }
                // Marks the message handled; on Windows the window DC is released after drawing.
                m.Result = IntPtr.Zero;
                if (!onMono) ReleaseDC(m.HWnd, hdc);
            }
        }

        private void NcClaSize(ref Message m)
        {
            // rgrc0 holds the proposed client rectangle; taking 30 off its right edge reserves the
            // button strip. Keep this equal to btnWidth in getBtnBounds.
            // When wParam is false, lParam points to a single RECT; its right edge is at byte 8.
            if (m.WParam == IntPtr.Zero)
            {
                Marshal.WriteInt32(m.LParam, 8, Marshal.ReadInt32(m.LParam, 8) - 30);
                m.Result = IntPtr.Zero;
                return;
            }

            // When wParam is true, lParam points to NCCALCSIZE_PARAMS and only its first
            // rectangle, the new client area, is narrowed; the edited copy is then written back.
            NCCALCSIZE_PARAMS ncsize = (NCCALCSIZE_PARAMS)Marshal.PtrToStructure(m.LParam,
                    typeof(NCCALCSIZE_PARAMS));

            ncsize.rgrc0.right -= 30;

            Marshal.StructureToPtr(ncsize, m.LParam, false);
            m.Result = IntPtr.Zero;
        }
        #endregion

        [DllImport("user32.dll")]
        public static extern bool SetWindowText(IntPtr hWnd, string text);

        #region IWFPCtrlApp 成员

        MIDETORCtrlApp _appCtrl;

        /// <summary>
        /// Created on first read if none was assigned, so the getter never returns null.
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

        #endregion 

        #region IValidateable 成员

        bool m_Mustable = false;

        /// <summary>
        /// When true, PerformValidate treats an empty code list as a warning.
        /// </summary>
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

        /// <summary>
        /// Setting this or any of the layout properties below re-runs Utility.LayoutLabel for this
        /// control.
        /// </summary>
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
        /// Checks the codes (Text), not the shown names. Returns WARNING only for a required, empty
        /// box; every other case returns NOT_VALIDATE.
        /// </summary>
        public ValidatedType PerformValidate()
        {
            if (m_Mustable)
            {
                if (string.IsNullOrEmpty(Text))
                {
                    return ValidatedType.WARNING;
                }
            }

            return ValidatedType.NOT_VALIDATE;
        }

        #endregion

        /// <summary>
        /// Location and size changes keep the attached labels laid out against the new bounds.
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

        /// <summary>
        /// 按钮单击事件参数
        /// </summary>
        public class CancelSelectorButtonClickEventArgs: EventArgs
        {
            /// <summary>
            /// Starts false; a BeforeButtonClick handler sets it true to stop the selector dialog
            /// from opening.
            /// </summary>
            bool m_Cancel;
            /// <summary>
            /// 作用域
            /// </summary>
            public CancelSelectorButtonClickEventArgs()
            {
                m_Cancel = false;
            }
            /// <summary>
            /// 是否取消
            /// </summary>
            public bool Cancel
            {
                get { return m_Cancel; }
                set { m_Cancel = value; }
            }
        }
    }
}
