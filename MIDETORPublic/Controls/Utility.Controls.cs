using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MIDETORPublic
{
    public static partial class Utility
    {
        /// <summary>The signed-in user whose settings GetLoginUserConfigPath holds; the session sets it.</summary>
        public static string ConfigUser;

        /// <summary>UserData/&lt;user&gt; beside the program folder, created when missing.</summary>
        public static string GetLoginUserConfigPath
        {
            get
            {
                string path = Path.Combine(Directory.GetParent(Application.StartupPath).FullName, "UserData");
                if (!string.IsNullOrEmpty(ConfigUser))
                    path = Path.Combine(path, ConfigUser);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static int GetIntValue(string text, int defValue)
        {
            int value;
            return int.TryParse(text, out value) ? value : defValue;
        }

        /// <summary>Reads a colour given by name ("Red"), as #RRGGBB, or as "r,g,b".</summary>
        public static bool GetNameColor(string name, out Color color)
        {
            color = Color.Empty;
            if (string.IsNullOrEmpty(name)) return false;
            name = name.Trim();
            try
            {
                string[] rgb = name.Split(',');
                if (rgb.Length == 3)
                    color = Color.FromArgb(int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2]));
                else if (name.StartsWith("#"))
                    color = ColorTranslator.FromHtml(name);
                else
                    color = Color.FromName(name);
            }
            catch (Exception)
            {
                return false;
            }
            return color.IsKnownColor || color.A != 0;
        }

        /// <summary>Records (traces) an error a control caught instead of throwing, named after the control.</summary>
        public static void SetError(Control sender, string message, string module)
        {
            Trace.TraceError(SetError(sender == null ? null : sender.Name, message, module));
        }

        public static void LayoutLabel(Control ctrl)
        {
            LayoutLabel(ctrl, false);
        }

        /// <summary>
        /// Places the control's OwnedLabel by its LabelLayout and its OwnedTitle above it, in the
        /// control's parent. Runs when AutoLayoutLabel is on, or always when force is true.
        /// </summary>
        public static void LayoutLabel(Control ctrl, bool force)
        {
            IValidateable v = ctrl as IValidateable;
            if (v == null || (!v.AutoLayoutLabel && !force)) return;
            int top = ctrl.Top;
            Label label = v.OwnedLabel;
            if (label != null && v.LabelLayout != LableLayout.None)
            {
                if (ctrl.Parent != null && label.Parent != ctrl.Parent) ctrl.Parent.Controls.Add(label);
                label.AutoSize = false;
                if (v.LabelLayout == LableLayout.TOP)
                {
                    label.TextAlign = ContentAlignment.BottomLeft;
                    label.SetBounds(ctrl.Left, ctrl.Top - label.Height - 1, ctrl.Width, label.Height);
                    top = label.Top;
                }
                else
                {
                    label.TextAlign = v.LabelLayout == LableLayout.lrm_left ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                    label.SetBounds(ctrl.Left - label.Width - 3, ctrl.Top + (ctrl.Height - label.Height) / 2, label.Width, label.Height);
                }
            }
            Label title = v.OwnedTitle;
            if (title != null)
            {
                if (ctrl.Parent != null && title.Parent != ctrl.Parent) ctrl.Parent.Controls.Add(title);
                int left = label != null && v.LabelLayout != LableLayout.TOP && v.LabelLayout != LableLayout.None ? label.Left : ctrl.Left;
                title.SetBounds(left, top - title.Height - 2, ctrl.Right - left, title.Height);
            }
        }
    }

    public static partial class DataCtrl
    {
        /// <summary>A cell value as a number; empty, DBNull or unreadable gives 0.</summary>
        public static double StrToDec(object value)
        {
            double d;
            return value != null && double.TryParse(value.ToString(), out d) ? d : 0;
        }

        public static int StrToInt(object value)
        {
            int i;
            if (value != null && int.TryParse(value.ToString(), out i)) return i;
            return (int)StrToDec(value);
        }
    }

    /// <summary>A list entry: shown text, code value and a tag. Entries with equal text and value are equal.</summary>
    public class K_V
    {
        public K_V(string text, string value, object tag)
        {
            Text = text;
            Value = value;
            Tag = tag;
        }

        public string Text { get; set; }
        public string Value { get; set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            return Text;
        }

        public override bool Equals(object obj)
        {
            K_V other = obj as K_V;
            return other != null && other.Text == Text && other.Value == Value;
        }

        public override int GetHashCode()
        {
            return (Text ?? "").GetHashCode() ^ (Value ?? "").GetHashCode();
        }
    }
}

namespace MIDETORPublic.Data
{
    // Named by using directives of 013; nothing of it is called there.
    internal static class ControlsNamespaceMark { }
}
