/*
 * Stores string settings as name/value rows of a single DataTable in ctrlconfig.xml, in the folder
 * built by GetConFigFilePath. Save_config reads the whole file, changes or adds one row, then
 * rewrites it. Read_config looks the name up and falls back to the caller's default. Every
 * exception is swallowed, so a failed save gives no signal.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
namespace midetor.classlibrary
{
    /// <summary>
    /// Keeps name/value pairs in ctrlconfig.xml under UserData\drabetra, one level above the
    /// startup folder.
    /// </summary>
    public class ctrlConfig
    {
        public static void Save_config(string cname, string cvalue)
        {
            try
            {
                DataTable dt_cnfg = new DataTable("ctrlconfig");
                String cFileName = Path.Combine(GetConFigFilePath(), "ctrlconfig.xml");
                // The first save creates both columns and writes the schema, so that later reads
                // know the table layout.
                if (!File.Exists(cFileName))
                {
                    dt_cnfg.Columns.Add("name");
                    dt_cnfg.Columns.Add("cvalue");

                    dt_cnfg.Rows.Add(new Object[] { cname, cvalue });
                    dt_cnfg.AcceptChanges();
                    dt_cnfg.WriteXml(cFileName, XmlWriteMode.WriteSchema);
                }
                else
                {
                    // When several rows share a name, only the first match is updated.
                    dt_cnfg.ReadXml(cFileName);
                    DataRow[] rows = dt_cnfg.Select("name='" + cname.Replace("'", "''") + "'");
                    if (rows.Length == 0)
                    {
                        dt_cnfg.Rows.Add(new Object[] { cname, cvalue });
                    }
                    else
                    {
                        rows[0]["cvalue"] = cvalue;
                    }
                    dt_cnfg.AcceptChanges();
                    dt_cnfg.WriteXml(cFileName, XmlWriteMode.WriteSchema);
                }
            }
            catch { }
        }
        public static String Read_config(string cname, string defvalue)
        {
            try
            {
                DataSet ds = new DataSet("vconfig");
                DataTable dt_cnfg = new DataTable("ctrlconfig");
                String cFileName = Path.Combine(GetConFigFilePath(), "ctrlconfig.xml");
                if (File.Exists(cFileName))
                {
                    ds.ReadXml(cFileName);
                    // Save_config writes a single table, so the first table of the loaded DataSet
                    // is taken as ctrlconfig.
                    dt_cnfg = ds.Tables[0];
                    // Quotes are doubled for the filter syntax. For example, O'Neil becomes
                    // name='O''Neil'.
                    DataRow[] rows = dt_cnfg.Select("name='" + cname.Replace("'", "''") + "'");
                    if (rows.Length > 0)
                    {
                        return rows[0]["cvalue"].ToString();
                    }
                }
            }
            catch { }
            // This is reached when the file is missing, the name is absent, or any step throws.
            return defvalue;
        }


        public static string GetConFigFilePath()
        {

            // If the startup folder is C:\App\bin, this yields C:\App\UserData\drabetra. Each
            // missing level is created on every read or save.
            String path = Path.Combine((Directory.GetParent(Application.StartupPath)).FullName, "UserData");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path = Path.Combine(path, "drabetra");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

    }
}
