// Stand-in for the WinHtmlControl HTML editor, whose editing surface is Internet Explorer's on
// Windows: here the document's HTML is edited as text in a box, with the members the project calls.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WinHtmlControl
{
    public enum FontSize { NA, One, Two, Three, Four, Five, Six, Seven }

    /// <summary>An HTML document editor; DocumentText is the whole document, BodyHtml its body.</summary>
    public class Editor : UserControl
    {
        private readonly TextBox m_Source = new TextBox();

        public Editor()
        {
            m_Source.Multiline = true;
            m_Source.ScrollBars = ScrollBars.Both;
            m_Source.AcceptsReturn = true;
            m_Source.AcceptsTab = true;
            m_Source.Dock = DockStyle.Fill;
            m_Source.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
            Controls.Add(m_Source);
        }

        public string DocumentText
        {
            get { return m_Source.Text; }
            set { m_Source.Text = value ?? ""; }
        }

        /// <summary>The HTML inside the body element; null when the body is empty.</summary>
        public string BodyHtml
        {
            get
            {
                string doc = m_Source.Text;
                Match m = Regex.Match(doc, "<body[^>]*>(.*)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                string body = m.Success ? m.Groups[1].Value : doc;
                return body.Trim().Length == 0 ? null : body;
            }
            set { m_Source.Text = value == null ? "" : "<html><body>" + value + "</body></html>"; }
        }

        /// <summary>The body as plain text, tags removed; null when the body is empty.</summary>
        public string BodyText
        {
            get
            {
                string html = BodyHtml;
                if (html == null) return null;
                string text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, "<br\\s*/?>|</p>", "\r\n", RegexOptions.IgnoreCase), "<[^>]*>", ""));
                return text.Trim().Length == 0 ? null : text;
            }
            set { BodyHtml = value == null ? null : WebUtility.HtmlEncode(value).Replace("\n", "<br>"); }
        }

        public Color EditorBackColor { get { return m_Source.BackColor; } set { m_Source.BackColor = value; } }
        public Color EditorForeColor { get { return m_Source.ForeColor; } set { m_Source.ForeColor = value; } }
        public string FontName { get; set; }
        public FontSize FontSize { get; set; }

        public void Clear()
        {
            m_Source.Clear();
        }
    }
}
