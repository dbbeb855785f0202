// Stand-in for DevExpress.XtraEditors.Controls and .Repository: editor buttons, list items and
// the Properties objects (repository items) of the editors, written from the project's call sites.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Ellipsis, Combo, DropDown, SpinUp, SpinDown, Search, Clear }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum BestFitMode { None, BestFit, BestFitResizePopup }

    /// <summary>Raised before an editor's value changes; Cancel keeps the old value.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>An editor's text turned into its value (ParseEditValue).</summary>
    public class ConvertEditValueEventArgs : EventArgs
    {
        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>A value the editor refused (InvalidValue).</summary>
    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public string ErrorText { get; set; }
    }

    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton b in buttons) Add(b);
        }
    }

    /// <summary>An entry of a CheckedListBoxControl: its value, shown description and check state.</summary>
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }

        public override string ToString()
        {
            return Description ?? Convert.ToString(Value);
        }
    }

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state)
        {
            Index = index;
            State = state;
        }

        public int Index { get; private set; }
        public CheckState State { get; private set; }
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }

    /// <summary>The choices of a RadioGroup; every change rebuilds the group's buttons.</summary>
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal event EventHandler Changed;

        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem i in items) Add(i);
        }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Controls;

    /// <summary>Settings of an editor (its Properties), or a standalone editor kept by a grid.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly EditorButtonCollection m_Buttons = new EditorButtonCollection();

        public string Name { get; set; }
        public EditorButtonCollection Buttons { get { return m_Buttons; } }

        /// <summary>The editor's colours and font.</summary>
        public AppearanceObject Appearance
        {
            get
            {
                if (m_Appearance == null)
                {
                    m_Appearance = new AppearanceObject();
                    m_Appearance.Changed += delegate { if (Owner != null) m_Appearance.ApplyTo(Owner); };
                }
                return m_Appearance;
            }
        }

        private AppearanceObject m_Appearance;

        /// <summary>The editor these settings belong to; null for a standalone item.</summary>
        internal Control Owner { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int m_MaxLength;

        public int MaxLength
        {
            // 0 maps to the TextBox default 32767, so "no limit" (0 in DevExpress) still stops
            // typing at 32767 characters.
            get { TextBoxBase t = Owner as TextBoxBase; return t != null ? (t.MaxLength == 32767 ? 0 : t.MaxLength) : m_MaxLength; }
            set { m_MaxLength = value; TextBoxBase t = Owner as TextBoxBase; if (t != null) t.MaxLength = value > 0 ? value : 32767; }
        }

        public bool ReadOnly
        {
            // With no owner ReadOnly reads false and a set is dropped, unlike DevExpress, where a
            // repository item keeps its settings for the editors it creates.
            get { TextBoxBase t = Owner as TextBoxBase; return t != null && t.ReadOnly; }
            set { TextBoxBase t = Owner as TextBoxBase; if (t != null) t.ReadOnly = value; }
        }

        public BorderStyles BorderStyle
        {
            get { TextBoxBase t = Owner as TextBoxBase; return t != null && t.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { TextBoxBase t = Owner as TextBoxBase; if (t != null) t.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles m_TextEditStyle;

        public event ButtonPressedEventHandler ButtonClick;

        internal void OnButtonClick(object editor, ButtonPressedEventArgs e)
        {
            if (ButtonClick != null) ButtonClick(editor, e);
        }

        public TextEditStyles TextEditStyle
        {
            get { return m_TextEditStyle; }
            set
            {
                m_TextEditStyle = value;
                TextBoxBase t = Owner as TextBoxBase;
                // HideTextEditor acts as DisableTextEditor here: the text stays visible and
                // read-only, where DevExpress hides the text box and shows only the buttons.
                if (t != null) t.ReadOnly = value != TextEditStyles.Standard;
                ComboBox c = Owner as ComboBox;
                if (c != null)
                {
                    string text = c.Text;
                    c.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                    int i = c.Items.IndexOf(text);
                    if (i >= 0) c.SelectedIndex = i;
                }
            }
        }
    }

    public class RepositoryItemPopupBaseEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBaseEdit
    {
        public PopupContainerControl PopupControl { get; set; }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemPopupBaseEdit
    {
        private readonly RepositoryItemTimeEdit m_VistaTimeProperties = new RepositoryItemTimeEdit();

        public RepositoryItemTimeEdit VistaTimeProperties { get { return m_VistaTimeProperties; } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        /// <summary>
        /// Memo settings live only in the owner TextBox; with no owner, or an owner that is not a
        /// TextBox, every property here throws instead of keeping the value as DevExpress does.
        /// </summary>
        private TextBox Box { get { return (TextBox)Owner; } }

        public ScrollBars ScrollBars { get { return Box.ScrollBars; } set { Box.ScrollBars = value; } }
        public bool AcceptsTab { get { return Box.AcceptsTab; } set { Box.AcceptsTab = value; } }
        public bool AcceptsReturn { get { return Box.AcceptsReturn; } set { Box.AcceptsReturn = value; } }
        public bool WordWrap { get { return Box.WordWrap; } set { Box.WordWrap = value; } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        /// <summary>The choices; a standalone item keeps them in a box of its own.</summary>
        public ComboBox.ObjectCollection Items
        {
            get
            {
                if (Owner == null) Owner = new ComboBox();
                return ((ComboBox)Owner).Items;
            }
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroupItemCollection m_Items = new RadioGroupItemCollection();

        public RadioGroupItemCollection Items { get { return m_Items; } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode m_SizeMode;

        public PictureSizeMode SizeMode
        {
            get { return m_SizeMode; }
            set
            {
                m_SizeMode = value;
                PictureBox p = Owner as PictureBox;
                if (p != null)
                    p.SizeMode = value == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal
                        : value == PictureSizeMode.Zoom || value == PictureSizeMode.Squeeze ? PictureBoxSizeMode.Zoom
                        : PictureBoxSizeMode.StretchImage;
            }
        }
    }

    public class RepositoryItemImageEdit : RepositoryItemPictureEdit { }

    public class RepositoryItemProgressBar : RepositoryItem { }

    /// <summary>The settings of a GridLookUpEdit: the rows (DataSource) shown in View, and the fields of the value and text.</summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemButtonEdit
    {
        private DevExpress.XtraGrid.Views.Grid.GridView m_View = new DevExpress.XtraGrid.Views.Grid.GridView();

        public DevExpress.XtraGrid.Views.Grid.GridView View
        {
            get { return m_View; }
            set { m_View = value ?? new DevExpress.XtraGrid.Views.Grid.GridView(); }
        }

        public object DataSource { get; set; }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }
        public string NullText { get; set; }
        public bool AutoComplete { get; set; }
        public DevExpress.XtraEditors.Controls.BestFitMode BestFitMode { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        /// <summary>The check box's text.</summary>
        public string Caption
        {
            // Without an owner the caption is dropped and reads null, unlike DevExpress, which
            // keeps it in the item.
            get { return Owner != null ? Owner.Text : null; }
            set { if (Owner != null) Owner.Text = value; }
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemProgressBar { }

    public class RepositoryItemFontEdit : RepositoryItemComboBox { }
}
