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

        /// <summary>The document's colours (its body's); the source box keeps the system's.</summary>
        public Color EditorBackColor { get; set; }
        public Color EditorForeColor { get; set; }
        public string FontName { get; set; }
        public FontSize FontSize { get; set; }

        /// <summary>The document's elements as its DOM gives them; Images are its img elements.</summary>
        public HtmlDocument Document
        {
            get { return new HtmlDocument(m_Source.Text); }
        }

        public void Clear()
        {
            m_Source.Clear();
        }
    }

    /// <summary>A read-only view of the document: its img elements.</summary>
    public class HtmlDocument
    {
        public readonly System.Collections.Generic.List<HtmlElement> Images = new System.Collections.Generic.List<HtmlElement>();

        public HtmlDocument(string html)
        {
            foreach (Match m in Regex.Matches(html ?? "", "<img\\b[^>]*>", RegexOptions.IgnoreCase))
                Images.Add(new HtmlElement(m.Value));
        }
    }

    /// <summary>An element's start tag; GetAttribute reads one of its attributes.</summary>
    public class HtmlElement
    {
        private readonly string m_Tag;

        public HtmlElement(string tag)
        {
            m_Tag = tag;
        }

        /// <summary>
        /// The attribute's value, "" when absent. As the browser's DOM does, src is given as an
        /// absolute address: a local path as a file:/// URL (C:\a.png gives file:///C:/a.png).
        /// </summary>
        public string GetAttribute(string name)
        {
            Match m = Regex.Match(m_Tag, "\\s" + Regex.Escape(name) + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)'|([^\\s>]+))", RegexOptions.IgnoreCase);
            if (!m.Success) return "";
            string value = WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value);
            if (string.Equals(name, "src", StringComparison.OrdinalIgnoreCase) && System.IO.Path.IsPathRooted(value) && !value.StartsWith("//"))
                return "file://" + (value.StartsWith("/") ? "" : "/") + value.Replace('\\', '/');
            return value;
        }
    }
}
