// Stand-in for DevExpress.Utils (appearance, default booleans, mouse and paint arguments) and
// the DevExpress.Data namespace, written from the project's call sites.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    /// <summary>When a grid cell's editor opens.</summary>
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
    }

    /// <summary>Colours, font and alignment of an element; Changed tells the owner to apply them.</summary>
    public class AppearanceObject
    {
        private Color m_BackColor = Color.Empty, m_ForeColor = Color.Empty;
        private Font m_Font;
        private readonly TextOptions m_TextOptions = new TextOptions();
        private readonly AppearanceOptions m_Options = new AppearanceOptions();

        public event EventHandler Changed;

        public Color BackColor { get { return m_BackColor; } set { m_BackColor = value; m_Options.UseBackColor = true; OnChanged(); } }
        public Color ForeColor { get { return m_ForeColor; } set { m_ForeColor = value; m_Options.UseForeColor = true; OnChanged(); } }
        /// <summary>The gradient's second colour; kept, the element is filled with BackColor.</summary>
        public Color BackColor2 { get; set; }
        /// <summary>Kept: borders are drawn the control's own way.</summary>
        public Color BorderColor { get; set; }
        public Font Font { get { return m_Font; } set { m_Font = value; m_Options.UseFont = true; OnChanged(); } }
        public TextOptions TextOptions { get { return m_TextOptions; } }
        public AppearanceOptions Options { get { return m_Options; } }

        protected void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>Applies the colours and font that are set to a control.</summary>
        internal void ApplyTo(Control c)
        {
            if (m_Font != null) c.Font = m_Font;
            if (m_BackColor != Color.Empty) c.BackColor = m_BackColor;
            if (m_ForeColor != Color.Empty) c.ForeColor = m_ForeColor;
        }
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base(buttons, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class DXPaintEventArgs : EventArgs
    {
        public DXPaintEventArgs(Graphics graphics, Rectangle clipRectangle)
        {
            Graphics = graphics;
            ClipRectangle = clipRectangle;
        }

        public Graphics Graphics { get; private set; }
        public Rectangle ClipRectangle { get; private set; }
    }
}

namespace DevExpress.Utils.Menu
{
    // Named by the project's using directives; nothing of it is called yet.
    internal static class NamespaceMark { }
}

namespace DevExpress.Data
{
    public enum CollectionChangeAction { Add, Remove, Refresh }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
