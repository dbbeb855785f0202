namespace bririTra.DEF_Control
{
    using System.Windows.Forms;

    /// <summary>
    /// SplitContainer that keeps its splitter distance per user (MIDETORConfig's UI settings):
    /// SetDistance restores it once the form is shown, and the distance is saved when the
    /// control is disposed, as DEF_TreeView keeps its check states.
    /// </summary>
    class DEF_SplitContainer : SplitContainer
    {
        private string configName;

        /// <summary>Restores the saved distance of every DEF_SplitContainer on control.</summary>
        public static void SetDistance(Control control)
        {
            foreach (Control c in control.Controls)
            {
                DEF_SplitContainer split = c as DEF_SplitContainer;
                if (split != null)
                {
                    Form form = split.FindForm();
                    split.configName = (form == null ? "" : form.ProductName + "_" + form.Name) + "_" + split.Name + "_SplitterDistance";
                    int distance;
                    if (int.TryParse(midetor.classlibrary.MIDETORConfig.GetXmlUIStyleValue(split.configName), out distance))
                    {
                        try { split.SplitterDistance = distance; }
                        catch { }
                    }
                }
                SetDistance(c);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Saved only once SetDistance has named the setting.
            if (disposing && !string.IsNullOrEmpty(configName))
                midetor.classlibrary.MIDETORConfig.SetReloadXmlUIStyle(configName, SplitterDistance.ToString(), "");
            base.Dispose(disposing);
        }
    }
}
