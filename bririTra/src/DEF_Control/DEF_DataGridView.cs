namespace bririTra.DEF_Control
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// DataGridView that keeps its column widths per user (MIDETORConfig's UI settings):
    /// LoadConfig reads them and gives them to the columns there and to those the data brings,
    /// and the widths are saved when the grid is disposed.
    /// </summary>
    class DEF_DataGridView : DataGridView
    {
        private string configName;
        private readonly Dictionary<string, int> widths = new Dictionary<string, int>();

        public void LoadConfig()
        {
            Form form = FindForm();
            configName = (form == null ? "" : form.ProductName + "_" + form.Name) + "_" + Name + "_ColumnWidth";
            // Stored as name=width;name=width
            foreach (string item in midetor.classlibrary.MIDETORConfig.GetXmlUIStyleValue(configName).Split(';'))
            {
                int eq = item.LastIndexOf('='), width;
                if (eq > 0 && int.TryParse(item.Substring(eq + 1), out width))
                    widths[item.Substring(0, eq)] = width;
            }
            foreach (DataGridViewColumn column in Columns)
                SetWidth(column);
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            SetWidth(e.Column);
            base.OnColumnAdded(e);
        }

        private void SetWidth(DataGridViewColumn column)
        {
            int width;
            if (widths.TryGetValue(column.Name, out width))
                column.Width = width;
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            widths[e.Column.Name] = e.Column.Width;
            base.OnColumnWidthChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !string.IsNullOrEmpty(configName))
            {
                List<string> items = new List<string>();
                foreach (KeyValuePair<string, int> kv in widths)
                    items.Add(kv.Key + "=" + kv.Value);
                midetor.classlibrary.MIDETORConfig.SetReloadXmlUIStyle(configName, string.Join(";", items.ToArray()), "");
            }
            base.Dispose(disposing);
        }
    }
}
