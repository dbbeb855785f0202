// Stand-in for DevExpress.XtraEditors: text, memo, date, combo, check, picture, list, radio and
// popup editors, buttons, labels and the split container, built on the System.Windows.Forms
// controls and written from the project's call sites. EditValue holds the value, the box shows it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode { Normal, Cancel, Immediate, CloseUpKey }

    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public enum SplitCollapsePanel { None, Panel1, Panel2 }

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public enum LabelLineOrientation { Default, Horizontal, Vertical }

    internal static class Captions
    {
        /// <summary>A window caption Mono accepts: the editors' Text overrides may answer null.</summary>
        internal static CreateParams NotNull(CreateParams cp)
        {
            if (cp.Caption == null) cp.Caption = "";
            return cp;
        }
    }

    internal static class Tips
    {
        private static ToolTip s_Tip;

        internal static void Set(Control c, string text)
        {
            if (s_Tip == null) s_Tip = new ToolTip();
            s_Tip.SetToolTip(c, text);
        }
    }

    /// <summary>A text box whose value is EditValue; typing sets EditValue to the text.</summary>
    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit m_Properties;
        private object m_EditValue;
        private bool m_Setting;
        private BorderStyles m_BorderStyle;
        private string m_ToolTip;

        public event EventHandler EditValueChanged;

        public TextEdit()
        {
            m_Properties = CreateProperties();
            m_Properties.Owner = this;
        }

        protected virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        public RepositoryItemTextEdit Properties { get { return m_Properties; } }

        protected override CreateParams CreateParams { get { return Captions.NotNull(base.CreateParams); } }

        public new BorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set { m_BorderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public string ToolTip
        {
            get { return m_ToolTip; }
            set { m_ToolTip = value; Tips.Set(this, value); }
        }

        public object EditValue
        {
            get { return m_EditValue; }
            set
            {
                object old = m_EditValue;
                m_Setting = true;
                // The text is set while EditValue still holds the old value: a Text override
                // that reads EditValue must not look unchanged to the box.
                try { base.Text = EditValueToText(value); }
                finally { m_Setting = false; }
                m_EditValue = value;
                if (!object.Equals(old, value)) OnEditValueChanged();
            }
        }

        /// <summary>The text shown for a value.</summary>
        protected virtual string EditValueToText(object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>The value typed text stands for.</summary>
        protected virtual object TextToEditValue(string text)
        {
            return text;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (m_Setting) return;
            object old = m_EditValue;
            m_EditValue = TextToEditValue(base.Text);
            if (!object.Equals(old, m_EditValue)) OnEditValueChanged();
        }

        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        public new virtual void SelectAll()
        {
            base.SelectAll();
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            Size = new Size(100, 96);
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemMemoEdit();
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    /// <summary>A box kept on screen below an editor, shown without taking the focus from it.</summary>
    internal class PopupForm : Form
    {
        public PopupForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
        }

        protected override bool ShowWithoutActivation { get { return true; } }
    }

    /// <summary>A text editor with a drop-down button that opens a popup below it.</summary>
    public class PopupBaseEdit : TextEdit
    {
        private readonly Button m_DropButton;
        private PopupForm m_Popup;

        public PopupBaseEdit()
        {
            m_DropButton = new Button();
            m_DropButton.Text = "▾";
            m_DropButton.Dock = DockStyle.Right;
            m_DropButton.Width = 18;
            m_DropButton.Cursor = Cursors.Default;
            m_DropButton.TabStop = false;
            m_DropButton.SetBounds(0, 0, 18, 0, BoundsSpecified.Width);
            m_DropButton.Click += delegate
            {
                if (IsPopupOpen) ClosePopup(); else { Focus(); ShowPopup(); }
            };
            Controls.Add(m_DropButton);
        }

        public bool IsPopupOpen
        {
            get { return m_Popup != null && m_Popup.Visible; }
        }

        /// <summary>The control the popup shows; null shows nothing.</summary>
        protected virtual Control GetPopupControl()
        {
            return null;
        }

        public virtual void ShowPopup()
        {
            Control content = GetPopupControl();
            if (content == null || IsPopupOpen) return;
            if (m_Popup == null || m_Popup.IsDisposed) m_Popup = new PopupForm();
            if (content.Parent != m_Popup)
            {
                m_Popup.Controls.Clear();
                m_Popup.Controls.Add(content);
            }
            content.Dock = DockStyle.Fill;
            content.Visible = true;
            Point p = PointToScreen(new Point(0, Height));
            Rectangle area = Screen.FromControl(this).WorkingArea;
            int h = Math.Max(100, Math.Min(content.Height, Math.Min(300, area.Bottom - p.Y)));
            m_Popup.Bounds = new Rectangle(p.X, p.Y, Math.Max(Width, content.Width), h);
            m_Popup.Show(FindForm());
            if (m_Filter == null) m_Filter = new OutsideClickFilter(this);
            Application.AddMessageFilter(m_Filter);
        }

        private OutsideClickFilter m_Filter;

        private bool isInside(Control c)
        {
            return c != null && (c == this || Contains(c) || (m_Popup != null && (c == m_Popup || m_Popup.Contains(c))));
        }

        /// <summary>While the popup is open: a click outside the editor and popup closes it, Escape cancels it.</summary>
        private class OutsideClickFilter : IMessageFilter
        {
            private readonly PopupBaseEdit m_Edit;

            public OutsideClickFilter(PopupBaseEdit edit)
            {
                m_Edit = edit;
            }

            public bool PreFilterMessage(ref Message m)
            {
                const int WM_KEYDOWN = 0x100, WM_LBUTTONDOWN = 0x201, WM_RBUTTONDOWN = 0x204, WM_NCLBUTTONDOWN = 0xA1;
                if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_NCLBUTTONDOWN) && !m_Edit.isInside(Control.FromHandle(m.HWnd)))
                    m_Edit.ClosePopup(PopupCloseMode.Normal);
                else if (m.Msg == WM_KEYDOWN && (int)m.WParam == (int)Keys.Escape && m_Edit.IsPopupOpen)
                {
                    m_Edit.ClosePopup(PopupCloseMode.Cancel);
                    return true;
                }
                return false;
            }
        }

        public void ClosePopup()
        {
            ClosePopup(PopupCloseMode.Normal);
        }

        /// <summary>
        /// closeMode is not read here: Cancel and Normal both just hide the popup. DevExpress's
        /// PopupBaseEdit keeps the popup's value on a normal close, drops it on Cancel, and raises
        /// its CloseUp and Closed events.
        /// </summary>
        protected virtual void ClosePopup(PopupCloseMode closeMode)
        {
            if (m_Filter != null) Application.RemoveMessageFilter(m_Filter);
            if (m_Popup != null && m_Popup.Visible) m_Popup.Hide();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Escape && IsPopupOpen) ClosePopup(PopupCloseMode.Cancel);
            else if ((e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) && !IsPopupOpen) ShowPopup();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Focus that moved into the popup keeps it open; anywhere else closes it.
            BeginInvoke(new MethodInvoker(delegate
            {
                if (IsPopupOpen && !Focused && !m_Popup.ContainsFocus) ClosePopup(PopupCloseMode.Normal);
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Popup != null) m_Popup.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A text editor whose popup is a grid of rows (Properties.DataSource in Properties.View). Typing
    /// sets AutoSearchText and raises EditValueChanging; choosing a row (click, Enter) makes its
    /// ValueMember field the EditValue and closes the popup.
    /// </summary>
    public class GridLookUpEdit : PopupBaseEdit
    {
        private DevExpress.XtraGrid.GridControl m_Grid;
        private bool m_Choosing;

        public event EventHandler Popup;
        public event ChangingEventHandler EditValueChanging;

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemGridLookUpEdit();
        }

        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }

        /// <summary>The text typed to look rows up.</summary>
        public string AutoSearchText { get; private set; }

        protected override Control GetPopupControl()
        {
            if (m_Grid == null)
            {
                m_Grid = new DevExpress.XtraGrid.GridControl();
                m_Grid.Size = new Size(Math.Max(Width, 360), 220);
                m_Grid.CellDoubleClick += delegate (object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) choose(); };
                m_Grid.KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) { choose(); e.Handled = true; } };
            }
            if (m_Grid.MainView != Properties.View) m_Grid.MainView = Properties.View;
            if (m_Grid.DataSource != Properties.DataSource) m_Grid.DataSource = Properties.DataSource;
            return m_Grid;
        }

        public override void ShowPopup()
        {
            if (IsPopupOpen) return;
            base.ShowPopup();
            if (!IsPopupOpen) return;
            if (Popup != null) Popup(this, EventArgs.Empty);
            // A table the handler has just given its first columns is bound again: the view makes
            // its columns from them.
            if (Properties.View.Columns.Count == 0 && m_Grid.DataSource != null)
            {
                m_Grid.DataSource = null;
                m_Grid.DataSource = Properties.DataSource;
            }
            if (Properties.BestFitMode != BestFitMode.BestFitResizePopup) return;
            // The columns take the width of their contents, and the popup theirs, within the screen.
            m_Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            m_Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            Form popup = m_Grid.FindForm();
            Rectangle area = Screen.FromControl(this).WorkingArea;
            int width = (m_Grid.RowHeadersVisible ? m_Grid.RowHeadersWidth : 0) + SystemInformation.VerticalScrollBarWidth + 4;
            foreach (DataGridViewColumn c in m_Grid.Columns) if (c.Visible) width += c.Width;
            popup.Width = Math.Min(area.Width, Math.Max(Width, width));
            popup.Left = Math.Max(area.Left, Math.Min(popup.Left, area.Right - popup.Width));
        }

        /// <summary>Makes the focused row of the popup the editor's value.</summary>
        private void choose()
        {
            System.Data.DataRow row = Properties.View.GetDataRow(Properties.View.FocusedRowHandle);
            if (row == null) return;
            object value = string.IsNullOrEmpty(Properties.ValueMember) ? row[0] : row[Properties.ValueMember];
            ChangingEventArgs e = new ChangingEventArgs(EditValue, value);
            if (EditValueChanging != null) EditValueChanging(this, e);
            if (e.Cancel) return;
            m_Choosing = true;
            try { EditValue = e.NewValue; }
            finally { m_Choosing = false; }
            ClosePopup();
        }

        /// <summary>
        /// The value itself (the ValueMember field) is shown. DevExpress's GridLookUpEdit shows the
        /// DisplayMember field of the row whose ValueMember matches the value.
        /// </summary>
        protected override string EditValueToText(object value)
        {
            if (value == null || value == DBNull.Value) return Properties.NullText ?? "";
            return value.ToString();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (m_Choosing || !Focused) return;
            AutoSearchText = Text;
            // By this point TextEdit.OnTextChanged has already made the typed text the EditValue,
            // and e.Cancel is never read afterwards. In DevExpress, EditValueChanging is raised
            // before the value changes, and setting Cancel keeps the old value.
            if (EditValueChanging != null) EditValueChanging(this, new ChangingEventArgs(EditValue, Text));
        }
    }

    /// <summary>A progress bar that runs without end (marquee).</summary>
    public class MarqueeProgressBarControl : ProgressBar
    {
        private readonly RepositoryItemMarqueeProgressBar m_Properties = new RepositoryItemMarqueeProgressBar();

        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
        }

        public RepositoryItemMarqueeProgressBar Properties { get { return m_Properties; } }
        public object EditValue { get; set; }
    }

    /// <summary>A bar that resizes the control docked before it.</summary>
    public class SplitterControl : Splitter { }

    /// <summary>The panel a PopupContainerEdit shows as its popup.</summary>
    public class PopupContainerControl : Panel, ISupportInitialize
    {
        public PopupContainerControl()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Visible = false;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PopupContainerEdit : PopupBaseEdit
    {
        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemPopupContainerEdit();
        }

        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        protected override Control GetPopupControl()
        {
            return Properties.PopupControl;
        }
    }

    /// <summary>A date editor: EditValue is a DateTime (or null), picked from a calendar or typed.</summary>
    public class DateEdit : PopupBaseEdit
    {
        private MonthCalendar m_Calendar;

        public event EventHandler DateTimeChanged;

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemDateEdit();
        }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override string EditValueToText(object value)
        {
            // The date is always written as yyyy-MM-dd, whatever the culture or Properties say.
            // DevExpress's DateEdit shows the current culture's short date pattern by default.
            return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd") : base.EditValueToText(value);
        }

        protected override object TextToEditValue(string text)
        {
            DateTime d;
            if (string.IsNullOrEmpty(text)) return null;
            return DateTime.TryParse(text, out d) ? (object)d : EditValue;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            EditValue = EditValue;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (DateTimeChanged != null) DateTimeChanged(this, EventArgs.Empty);
        }

        protected override Control GetPopupControl()
        {
            if (m_Calendar == null)
            {
                m_Calendar = new MonthCalendar();
                m_Calendar.MaxSelectionCount = 1;
                m_Calendar.DateSelected += delegate(object s, DateRangeEventArgs e)
                {
                    EditValue = e.Start.Date;
                    ClosePopup(PopupCloseMode.Normal);
                    Focus();
                };
            }
            if (EditValue is DateTime) m_Calendar.SetDate((DateTime)EditValue);
            m_Calendar.Size = m_Calendar.SingleMonthSize;
            return m_Calendar;
        }
    }

    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox m_Properties = new RepositoryItemComboBox();
        private string m_ToolTip;

        public ComboBoxEdit()
        {
            m_Properties.Owner = this;
        }

        public RepositoryItemComboBox Properties { get { return m_Properties; } }

        public object EditValue
        {
            get { return SelectedItem ?? (object)Text; }
            set
            {
                int i = value == null ? -1 : Items.IndexOf(value);
                if (i >= 0) SelectedIndex = i; else Text = Convert.ToString(value);
            }
        }

        public string ToolTip
        {
            get { return m_ToolTip; }
            set { m_ToolTip = value; Tips.Set(this, value); }
        }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// Only a change of the selected item raises EditValueChanged here; typing in the box does
        /// not. DevExpress's ComboBoxEdit raises it as typed text changes its EditValue.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            OnEditValueChanged();
        }

        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        /// <summary>A list item's action button was clicked (none here).</summary>
        protected virtual void OnActionItemClick(DevExpress.XtraEditors.Drawing.ListItemActionInfo action) { }
    }

    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit m_Properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            AutoSize = true;
            m_Properties.Owner = this;
        }

        public RepositoryItemCheckEdit Properties { get { return m_Properties; } }

        public object EditValue
        {
            get { return Checked; }
            // Convert.ToBoolean throws for a value it cannot convert, such as a string other than
            // True or False. DevExpress's CheckEdit instead compares EditValue with its
            // Properties' checked and unchecked values.
            set { Checked = value != null && Convert.ToBoolean(value); }
        }
    }

    public class PictureEdit : PictureBox
    {
        private readonly RepositoryItemPictureEdit m_Properties = new RepositoryItemPictureEdit();

        public PictureEdit()
        {
            m_Properties.Owner = this;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public RepositoryItemPictureEdit Properties { get { return m_Properties; } }

        protected override CreateParams CreateParams { get { return Captions.NotNull(base.CreateParams); } }
    }

    public class ListBoxControl : ListBox
    {
    }

    /// <summary>
    /// A list of check boxes over CheckedListBoxItems. ItemCheck is raised after the item's state
    /// has changed.
    /// </summary>
    public class CheckedListBoxControl : CheckedListBox
    {
        private readonly CheckedListBoxItemCollection m_Items;

        public new event Controls.ItemCheckEventHandler ItemCheck;

        public CheckedListBoxControl()
        {
            m_Items = new CheckedListBoxItemCollection(this);
            base.ItemCheck += delegate(object s, System.Windows.Forms.ItemCheckEventArgs e)
            {
                m_Items[e.Index].CheckState = e.NewValue;
                if (ItemCheck != null) ItemCheck(this, new Controls.ItemCheckEventArgs(e.Index, e.NewValue));
            };
        }

        public new CheckedListBoxItemCollection Items { get { return m_Items; } }

        protected override CreateParams CreateParams { get { return Captions.NotNull(base.CreateParams); } }

        internal ObjectCollection BaseItems { get { return base.Items; } }

        public class CheckedListBoxItemCollection : System.Collections.Generic.IEnumerable<CheckedListBoxItem>
        {
            private readonly CheckedListBoxControl m_Owner;
            private readonly System.Collections.Generic.List<CheckedListBoxItem> m_List = new System.Collections.Generic.List<CheckedListBoxItem>();

            internal CheckedListBoxItemCollection(CheckedListBoxControl owner)
            {
                m_Owner = owner;
            }

            public int Count { get { return m_List.Count; } }

            public CheckedListBoxItem this[int index] { get { return m_List[index]; } }

            public int Add(CheckedListBoxItem item)
            {
                m_List.Add(item);
                return m_Owner.BaseItems.Add(item, item.CheckState);
            }

            public void Clear()
            {
                m_List.Clear();
                m_Owner.BaseItems.Clear();
            }

            public System.Collections.Generic.IEnumerator<CheckedListBoxItem> GetEnumerator() { return m_List.GetEnumerator(); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return m_List.GetEnumerator(); }
        }
    }

    /// <summary>A group of option buttons, one per item; EditValue is the chosen item's value.</summary>
    public class RadioGroup : Panel
    {
        private readonly RepositoryItemRadioGroup m_Properties = new RepositoryItemRadioGroup();
        private object m_EditValue;
        private BorderStyles m_BorderStyle;

        public event EventHandler EditValueChanged;

        public RadioGroup()
        {
            m_Properties.Owner = this;
            m_Properties.Items.Changed += delegate { buildButtons(); };
        }

        public RepositoryItemRadioGroup Properties { get { return m_Properties; } }

        public new BorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set { m_BorderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public object EditValue
        {
            get { return m_EditValue; }
            set
            {
                if (object.Equals(m_EditValue, value)) return;
                m_EditValue = value;
                foreach (Control c in Controls)
                {
                    RadioButton b = c as RadioButton;
                    if (b != null) b.Checked = object.Equals(Convert.ToString(((RadioGroupItem)b.Tag).Value), Convert.ToString(value));
                }
                OnEditValueChanged();
            }
        }

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < m_Properties.Items.Count; i++)
                    if (object.Equals(Convert.ToString(m_Properties.Items[i].Value), Convert.ToString(m_EditValue))) return i;
                return -1;
            }
            set { EditValue = value >= 0 && value < m_Properties.Items.Count ? m_Properties.Items[value].Value : null; }
        }

        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        private void buildButtons()
        {
            SuspendLayout();
            Controls.Clear();
            int x = 3;
            foreach (RadioGroupItem item in m_Properties.Items)
            {
                RadioButton b = new RadioButton();
                b.Text = item.Description;
                b.Tag = item;
                b.AutoSize = true;
                b.Location = new Point(x, 3);
                b.Checked = object.Equals(Convert.ToString(item.Value), Convert.ToString(m_EditValue));
                b.CheckedChanged += delegate(object s, EventArgs e)
                {
                    RadioButton rb = (RadioButton)s;
                    if (rb.Checked) EditValue = ((RadioGroupItem)rb.Tag).Value;
                };
                Controls.Add(b);
                x += b.PreferredSize.Width + 6;
            }
            ResumeLayout();
        }
    }

    public class SimpleButton : Button
    {
        private readonly AppearanceObject m_Appearance = new AppearanceObject();
        private string m_ToolTip;

        public SimpleButton()
        {
            m_Appearance.Changed += delegate { m_Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get { return m_Appearance; } }

        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        public string ToolTip
        {
            get { return m_ToolTip; }
            set { m_ToolTip = value; Tips.Set(this, value); }
        }

        /// <summary>Clicks the button, also when it takes no focus (AllowFocus false).</summary>
        public new void PerformClick()
        {
            if (Enabled && Visible) OnClick(EventArgs.Empty);
        }
    }

    public enum LabelAutoSizeMode { None, Default, Horizontal, Vertical }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode m_AutoSizeMode = LabelAutoSizeMode.Default;
        private readonly AppearanceObject m_Appearance = new AppearanceObject();

        public LabelControl()
        {
            AutoSize = true;
            m_Appearance.Changed += delegate { m_Appearance.ApplyTo(this); };
        }

        /// <summary>Vertical and None keep the set width (the text wraps); the others fit the text.</summary>
        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return m_AutoSizeMode; }
            set { m_AutoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }

        public AppearanceObject Appearance { get { return m_Appearance; } }

        /// <summary>Kept with LineVisible: the label is drawn without a line.</summary>
        public LabelLineOrientation LineOrientation { get; set; }
        public bool LineVisible { get; set; }
    }

    /// <summary>A form of the suite's look; a plain form here.</summary>
    public class XtraForm : Form { }

    /// <summary>A captioned frame around controls.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Kept: a disabled group is drawn the system's way.</summary>
        public bool UseDisabledStatePainter { get; set; }
    }

    /// <summary>A text editor with buttons (Properties.Buttons, default one "…"); a click raises Properties.ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly Button m_Button = new Button();

        public ButtonEdit()
        {
            m_Button.Text = "…";
            m_Button.Dock = DockStyle.Right;
            m_Button.Width = 20;
            m_Button.Cursor = Cursors.Default;
            m_Button.TabStop = false;
            m_Button.Click += delegate
            {
                Properties.OnButtonClick(this, new ButtonPressedEventArgs(Properties.Buttons.Count > 0 ? Properties.Buttons[0] : new EditorButton()));
            };
            Controls.Add(m_Button);
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemButtonEdit();
        }

        /// <summary>Acts as a click on the editor's first button.</summary>
        public void PerformClick()
        {
            m_Button.PerformClick();
        }
    }

    /// <summary>A panel with a border.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private readonly AppearanceObject m_Appearance = new AppearanceObject();

        public PanelControl()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            m_Appearance.Changed += delegate { m_Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get { return m_Appearance; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Two panels with a movable splitter. Horizontal = true puts them side by side;
    /// SplitterPosition is the width (or height) of the first panel.
    /// </summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private SplitPanelVisibility m_PanelVisibility;
        private readonly AppearanceObject m_Appearance = new AppearanceObject();
        private readonly SplitGroupPanel m_Panel1, m_Panel2;

        public SplitContainerControl()
        {
            m_Panel1 = new SplitGroupPanel(base.Panel1);
            m_Panel2 = new SplitGroupPanel(base.Panel2);
            m_Appearance.Changed += delegate { m_Appearance.ApplyTo(this); };
            // Panel1 keeps its size when the control is resized, as DevExpress's default.
            base.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            base.SplitterMoved += delegate
            {
                OnSplitterPositionChanged();
                if (SplitterMoved != null) SplitterMoved(this, EventArgs.Empty);
            };
        }

        public event EventHandler SplitterPositionChanged;
        public new event EventHandler SplitterMoved;

        public new SplitFixedPanel FixedPanel
        {
            get { return (SplitFixedPanel)(int)base.FixedPanel; }
            set { base.FixedPanel = (System.Windows.Forms.FixedPanel)(int)value; }
        }

        public bool Horizontal
        {
            get { return base.Orientation == System.Windows.Forms.Orientation.Vertical; }
            set { base.Orientation = value ? System.Windows.Forms.Orientation.Vertical : System.Windows.Forms.Orientation.Horizontal; }
        }

        public int SplitterPosition
        {
            get { return base.SplitterDistance; }
            set
            {
                if (value == base.SplitterDistance) return;
                try { base.SplitterDistance = value; }
                catch (ArgumentException) { return; }
                OnSplitterPositionChanged();
            }
        }

        /// <summary>
        /// CollapsePanel is only stored, and no collapse button is drawn on the splitter.
        /// DevExpress's SplitContainerControl shows a splitter button that collapses the named
        /// panel.
        /// </summary>
        public SplitCollapsePanel CollapsePanel { get; set; }

        public AppearanceObject Appearance { get { return m_Appearance; } }

        public new SplitGroupPanel Panel1 { get { return m_Panel1; } }
        public new SplitGroupPanel Panel2 { get { return m_Panel2; } }

        public SplitPanelVisibility PanelVisibility
        {
            get { return m_PanelVisibility; }
            set
            {
                m_PanelVisibility = value;
                base.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                base.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        private bool m_InPositionChanged;

        protected virtual void OnSplitterPositionChanged()
        {
            if (m_InPositionChanged) return;
            m_InPositionChanged = true;
            try { if (SplitterPositionChanged != null) SplitterPositionChanged(this, EventArgs.Empty); }
            finally { m_InPositionChanged = false; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A panel of SplitContainerControl: its SplitterPanel, with the border set as an editor's.</summary>
    public class SplitGroupPanel
    {
        private readonly SplitterPanel m_Panel;

        internal SplitGroupPanel(SplitterPanel panel)
        {
            m_Panel = panel;
        }

        public static implicit operator SplitterPanel(SplitGroupPanel panel) { return panel.m_Panel; }

        public Control.ControlCollection Controls { get { return m_Panel.Controls; } }
        public string Text { get { return m_Panel.Text; } set { m_Panel.Text = value; } }
        public bool AutoScroll { get { return m_Panel.AutoScroll; } set { m_Panel.AutoScroll = value; } }
        public int Width { get { return m_Panel.Width; } }
        public int Height { get { return m_Panel.Height; } }
        public event MouseEventHandler MouseDown { add { m_Panel.MouseDown += value; } remove { m_Panel.MouseDown -= value; } }
        public void SuspendLayout() { m_Panel.SuspendLayout(); }
        public void ResumeLayout(bool performLayout) { m_Panel.ResumeLayout(performLayout); }
        public void PerformLayout() { m_Panel.PerformLayout(); }

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get { return m_Panel.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default; }
            set { m_Panel.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>The action of a list item (OnActionItemClick).</summary>
    public class ListItemActionInfo { }
}
