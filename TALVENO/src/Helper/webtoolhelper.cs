/*
 * Builds JSON text by hand from string key/value pairs and nested Json objects. A key added once
 * serialises as a string, a key added several times as an array of strings, and a child Json as a
 * nested object under its node name. ToString walks the keys, recurses into children and escapes
 * every key and value.
 */
using System;
using System.Collections.Generic;
namespace TALVENO.Helper
{
    public class WebToolHelper
    {
        //构建json对象

        #region Jeson类

        /// <summary>
        /// Jeson类
        /// </summary>
        public class Json
        {
            /// <summary>
            /// Child objects; the indexer searches them by Node and returns the first match, or
            /// null.
            /// </summary>
            List<Json> sons = new List<Json>();
            string Node = string.Empty;
            //json字符串缓存，便于拼接
            System.Data.DataTable parm = new System.Data.DataTable();
            //用于大小写不一致的数据取值
            System.Collections.Generic.Dictionary<string, string> parmkey = new Dictionary<string, string>();

            /// <summary>
            /// Both constructors give parm the key and value columns that AddItem and ToString rely
            /// on. This one leaves Node empty, as for a root object.
            /// </summary>
            public Json()
            {
                parm.Columns.Add("key", typeof(string));
                parm.Columns.Add("value", typeof(string));
            }

            public Json(string node)
            {
                parm.Columns.Add("key", typeof(string));
                parm.Columns.Add("value", typeof(string));
                Node = node;
            }


            /// <summary>
            /// Every call adds a row, so repeated names collect values for an array. parmkey keeps
            /// only the first value and fixes the key's place in the output.
            /// </summary>
            public void AddItem(string name, string value)
            {
                parm.Rows.Add(new object[] { name, value });

                if (!parmkey.ContainsKey(name))
                    parmkey.Add(name, value);
            }

            public void AddItem(Json json)
            {
                sons.Add(json);

                // A child is registered with an empty placeholder value and no parm row. ToString
                // then finds zero rows for it and writes the child object.
                if (!parmkey.ContainsKey(json.Node))
                    parmkey.Add(json.Node, "");
            }

            public Json this[string objname]
            {
                get
                {
                    foreach (Json j in sons)
                    {
                        if (j.Node == objname)
                            return j;
                    }

                    return null;
                }
            }

            private static string Esc(object s)
            {
                // Escapes quotes, backslashes and control characters without adding surrounding
                // quotes; null becomes an empty string.
                return System.Web.HttpUtility.JavaScriptStringEncode(Convert.ToString(s));
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("{");
                if (parmkey.Count > 0)
                {
                    int i = 1;
                    foreach (string key in parmkey.Keys)
                    {
                        // Doubling single quotes keeps a key that contains an apostrophe from
                        // breaking the DataTable filter expression.
                        var rows = parm.Select("key='" + key.Replace("'", "''") + "'");
                        // With exactly one row, the key prints a child object of the same name if
                        // one exists, and otherwise its quoted, escaped value.
                        if (rows.Length == 1)
                            sb.Append("\"" + Esc(key) + "\":" + (this[key] != null ? this[key].ToString() : "\"" + Esc(parmkey[key]) + "\""));
                        else
                        {
                            sb.Append("\"" + Esc(key) + "\":");
                            //json对象
                            if (this[key] != null)
                                sb.Append(this[key].ToString());
                            else//数组
                            {
                                // Repeated values become an array: AddItem("t","1") then
                                // AddItem("t","2") yields "t":["1","2"].
                                System.Text.StringBuilder arrjson = new System.Text.StringBuilder();
                                arrjson.Append("[");
                                for (int j = 0; j < rows.Length; j++)
                                {
                                    if (j + 1 == rows.Length)
                                        arrjson.Append("\"" + Esc(rows[j]["value"]) + "\"");
                                    else
                                        arrjson.Append("\"" + Esc(rows[j]["value"]) + "\",");
                                }
                                arrjson.Append("]");
                                sb.Append(arrjson.ToString());
                            }
                        }
                        // Adds a comma after every key except the last, counted by i against the
                        // number of keys.
                        sb.Append(i == parmkey.Keys.Count ? "" : ",");
                        i++;
                    }
                }
                sb.Append("}");
                return sb.ToString();
            }
        }

        #endregion
    }
}
