// Stand-in for DevExpress.XtraBars: a bar manager whose bars are tool strips on the form, with
// button, check, sub-menu and editor items that raise ItemClick, and the alert control, written
// from the project's call sites.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle { Standard, Caption, CaptionGlyph, CaptionInMenu }

    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    /// <summary>The key of an item's shortcut.</summary>
    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>A link of a bar to one of the manager's items.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    /// <summary>Kept: the tool strips are not customized, dragged or sized.</summary>
    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        internal Bar Bar;

        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (LinkPersistInfo l in links) Add(l);
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            // Removing or clearing links leaves the items on the strip, while a DevExpress bar
            // drops an item whose link is removed.
            base.InsertItem(index, item);
            Bar.AddItem(item.Item);
        }
    }

    public class BarItemCollection : Collection<BarItem>
    {
        public void AddRange(BarItem[] items)
        {
            foreach (BarItem i in items) Add(i);
        }
    }

    /// <summary>Look-and-feel settings shared by bars; nothing to apply here.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }

        public BarAndDockingController(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The area of the form a dock style's bars are placed in.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl()
        {
            ControlAdded += delegate (object sender, ControlEventArgs e) { e.Control.SizeChanged += delegate { fit(); }; fit(); };
            DockChanged += delegate { fit(); };
        }

        /// <summary>As high (or wide) as the bars docked in it.</summary>
        private void fit()
        {
            int across = 0;
            bool side = Dock == DockStyle.Left || Dock == DockStyle.Right;
            foreach (Control c in Controls)
                across += side ? c.Width : c.Height;
            if (side) Width = across; else Height = across;
        }
    }

    public class BarCollection : Collection<Bar>
    {
        internal BarManager Manager;

        public void AddRange(Bar[] bars)
        {
            foreach (Bar b in bars) Add(b);
        }

        protected override void InsertItem(int index, Bar item)
        {
            base.InsertItem(index, item);
            Manager.Place(item);
        }
    }

    /// <summary>Keeps the bars of a form; each bar shows as a tool strip in the dock control of its side.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private readonly BarCollection m_Bars = new BarCollection();
        private readonly Collection<BarDockControl> m_DockControls = new Collection<BarDockControl>();
        private Control m_Form;
        private readonly HashSet<BarDockControl> m_Hooked = new HashSet<BarDockControl>();

        public BarManager()
        {
            m_Bars.Manager = this;
        }

        public BarManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        private readonly BarItemCollection m_Items = new BarItemCollection();

        public BarCollection Bars { get { return m_Bars; } }
        public BarItemCollection Items { get { return m_Items; } }
        public int MaxItemId { get; set; }
        public Collection<BarDockControl> DockControls { get { return m_DockControls; } }
        public BarAndDockingController Controller { get; set; }

        public Control Form
        {
            get { return m_Form; }
            set
            {
                m_Form = value;
                foreach (Bar b in m_Bars) Place(b);
            }
        }

        internal void Place(Bar bar)
        {
            if (m_Form == null) return;
            // None and Standalone fall to the top dock here; DevExpress floats a None bar and puts
            // a Standalone one in a standalone dock control.
            DockStyle side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            Control host = m_Form;
            foreach (BarDockControl d in m_DockControls)
            {
                // A dock control's side may be set after the bars are added (designer order).
                if (m_Hooked.Add(d)) d.DockChanged += delegate { foreach (Bar b in m_Bars) Place(b); };
                if (d.Dock == side) host = d;
            }
            bar.Strip.Dock = side;
            if (bar.Strip.Parent != host) host.Controls.Add(bar.Strip);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A tool bar: its items' tool-strip items in a strip.</summary>
    public class Bar
    {
        internal readonly ToolStrip Strip = new ToolStrip();
        private readonly LinksInfo m_Links = new LinksInfo();
        private readonly OptionsBar m_OptionsBar = new OptionsBar();

        public Bar()
        {
            m_Links.Bar = this;
        }

        public LinksInfo LinksPersistInfo { get { return m_Links; } }
        public OptionsBar OptionsBar { get { return m_OptionsBar; } }
        /// <summary>
        /// Kept but unused: strips on a side stack in the order they are placed, while DevExpress
        /// orders them by DockRow and DockCol.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public object Tag { get { return Strip.Tag; } set { Strip.Tag = value; } }

        public string BarName { get { return Strip.Name; } set { Strip.Name = value; } }
        public string Text { get { return Strip.Text; } set { Strip.Text = value; } }
        public BarDockStyle DockStyle { get; set; }

        public void AddItem(BarItem item)
        {
            Strip.Items.Add(item.StripItem);
        }

        public void AddItems(BarItem[] items)
        {
            foreach (BarItem i in items) AddItem(i);
        }
    }

    /// <summary>A command of a bar or menu; clicking it raises ItemClick.</summary>
    public abstract class BarItem : Component
    {
        private ToolStripItem m_Item;
        private BarItemPaintStyle m_PaintStyle;

        public event ItemClickEventHandler ItemClick;

        internal ToolStripItem StripItem
        {
            get
            {
                if (m_Item == null)
                {
                    m_Item = CreateStripItem();
                    m_Item.Click += delegate { OnClick(); };
                }
                return m_Item;
            }
        }

        protected abstract ToolStripItem CreateStripItem();

        public int Id { get; set; }
        public string Name { get { return StripItem.Name; } set { StripItem.Name = value; } }
        public string Caption { get { return StripItem.Text; } set { StripItem.Text = value; } }
        public string Hint { get { return StripItem.ToolTipText; } set { StripItem.ToolTipText = value; } }
        public bool Enabled { get { return StripItem.Enabled; } set { StripItem.Enabled = value; } }
        public System.Drawing.Image Glyph { get { return StripItem.Image; } set { StripItem.Image = value; } }
        /// <summary>
        /// OnlyInCustomizing and OnlyInRuntime both show the item here; DevExpress hides an
        /// OnlyInCustomizing item at run time.
        /// </summary>
        public BarItemVisibility Visibility { get { return StripItem.Available ? BarItemVisibility.Always : BarItemVisibility.Never; } set { StripItem.Available = value != BarItemVisibility.Never; } }

        /// <summary>The item's key, shown in its tip.</summary>
        public BarShortcut ItemShortcut
        {
            get { return m_Shortcut; }
            // Only written into the tip, replacing any Hint: Caption "Open" with Keys.F3 gives
            // "Open (F3)". No key handling is wired, so the key does not click the item as it does
            // in DevExpress.
            set { m_Shortcut = value; StripItem.ToolTipText = Caption + (value == null ? "" : " (" + value.Key + ")"); }
        }

        private BarShortcut m_Shortcut;

        public BarItemPaintStyle PaintStyle
        {
            get { return m_PaintStyle; }
            set
            {
                m_PaintStyle = value;
                StripItem.DisplayStyle = value == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text
                    : value == BarItemPaintStyle.CaptionInMenu ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            }
        }

        /// <summary>Acts as a click on the item.</summary>
        public void PerformClick()
        {
            OnClick();
        }

        protected virtual void OnClick()
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
        protected override ToolStripItem CreateStripItem()
        {
            return new ToolStripButton();
        }
    }

    /// <summary>A button that stays pressed while Checked; a change of Checked raises CheckedChanged.</summary>
    public class BarCheckItem : BarItem
    {
        private bool m_Checked;

        public event ItemClickEventHandler CheckedChanged;

        protected override ToolStripItem CreateStripItem()
        {
            return new ToolStripButton();
        }

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                if (m_Checked == value) return;
                m_Checked = value;
                ((ToolStripButton)StripItem).Checked = value;
                if (CheckedChanged != null) CheckedChanged(this, new ItemClickEventArgs(this));
            }
        }

        protected override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }
    }

    /// <summary>A drop-down menu of items.</summary>
    public class BarSubItem : BarItem
    {
        protected override ToolStripItem CreateStripItem()
        {
            return new ToolStripDropDownButton();
        }

        public void AddItem(BarItem item)
        {
            ((ToolStripDropDownButton)StripItem).DropDownItems.Add(item.StripItem);
        }

        public void AddItems(BarItem[] items)
        {
            foreach (BarItem i in items) AddItem(i);
        }
    }

    /// <summary>An editor in a bar (its Edit: a combo box, else a text box); EditValue is the editor's text.</summary>
    public class BarEditItem : BarItem
    {
        private readonly Panel m_Frame = new Panel();
        private Control m_Editor = new TextBox();
        private RepositoryItem m_Edit;

        public BarEditItem()
        {
            m_Frame.Height = m_Editor.Height;
            m_Editor.Dock = DockStyle.Fill;
            m_Frame.Controls.Add(m_Editor);
        }

        protected override ToolStripItem CreateStripItem()
        {
            return new Host(m_Frame);
        }

        /// <summary>Sized as its frame (Mono sizes a host by its control's preferred size, 0 for a panel).</summary>
        private class Host : ToolStripControlHost
        {
            public Host(Control c) : base(c) { }
            public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize) { return Control.Size; }
        }

        public RepositoryItem Edit
        {
            get { return m_Edit; }
            set
            {
                m_Edit = value;
                // Only a combo-box item shares its editor; any other item gets a new plain text
                // box its settings never reach, while DevExpress builds the editor its repository
                // item describes.
                Control editor = value is RepositoryItemComboBox ? value.Owner ?? (value.Owner = new ComboBox()) : (Control)new TextBox();
                m_Frame.Controls.Clear();
                editor.Dock = DockStyle.Fill;
                m_Frame.Controls.Add(editor);
                m_Editor = editor;
            }
        }

        public int Width { get { return m_Frame.Width; } set { m_Frame.Width = value; } }

        public object EditValue
        {
            // Always the editor's text: a set value reads back as its string and null as an empty
            // string, where DevExpress returns the object that was set.
            get { return m_Editor.Text; }
            set { m_Editor.Text = value == null ? "" : value.ToString(); }
        }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    /// <summary>Pop-up alerts near the tray; a message box owned by the form here.</summary>
    public class AlertControl : Component
    {
        public AlertControl() { }

        public AlertControl(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public void Show(System.Windows.Forms.Form owner, string caption, string text)
        {
            // MessageBox.Show is modal and blocks until the box is closed; a DevExpress alert pops
            // up and returns at once.
            System.Windows.Forms.MessageBox.Show(owner, text, caption);
        }
    }
}
