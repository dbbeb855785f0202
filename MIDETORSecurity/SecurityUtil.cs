using System.Collections.Generic;
using System.Data;
using MIDETORPublic;

namespace MIDETORSecurity
{
    /// <summary>Encryption of the buyers' contact fields before orders are imported.</summary>
    public static class SecurityUtil
    {
        /// <summary>The key the fields are encrypted with.</summary>
        public static string Key = "MIDETORSecurity";

        /// <summary>Encrypts, in every row, the named columns that the table has; empty values stay empty.</summary>
        public static void Encrypt(DataTable dt, List<string> columnNames)
        {
            foreach (string name in columnNames)
            {
                if (!dt.Columns.Contains(name))
                    continue;
                foreach (DataRow dr in dt.Rows)
                {
                    string value = dr[name].ToString();
                    if (value.Length > 0)
                        dr[name] = encryptMeg.Encrypt(value, Key);
                }
            }
        }
    }
}
