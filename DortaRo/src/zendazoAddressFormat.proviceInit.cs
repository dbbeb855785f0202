using System;
using System.Data;
using System.IO;

namespace DortaRo
{
    partial class zendazoAddressFormat
    {
        /// <summary>
        /// Loads the provinces, cities and areas once from config\AddressArea.xml beside the
        /// program (tables province, city, area: id, pid, name).
        /// </summary>
        private static void proviceInit()
        {
            if (dtProvice.Rows.Count > 0)
                return;
            DataSet ds = new DataSet();
            ds.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "AddressArea.xml"));
            foreach (DataRow r in ds.Tables["province"].Rows)
                dtProvice.Rows.Add(int.Parse(r["id"].ToString()), int.Parse(r["pid"].ToString()), r["name"]);
            foreach (DataRow r in ds.Tables["city"].Rows)
                dtCity.Rows.Add(int.Parse(r["id"].ToString()), int.Parse(r["pid"].ToString()), r["name"]);
            foreach (DataRow r in ds.Tables["area"].Rows)
                dtArea.Rows.Add(int.Parse(r["id"].ToString()), int.Parse(r["pid"].ToString()), r["name"]);
        }
    }
}
