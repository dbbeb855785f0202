/*
 * Fills DataTables from JSON or XML text by walking the document recursively against a dictionary
 * from node names to MappingData, and builds SQL Server batch text that recreates and empties a
 * destination table shaped like a DataTable. In both walks, a node mapped to a table starts a new
 * row, copies named columns from the enclosing row, fills the row from its descendants, runs an
 * optional row callback and appends the row. A node mapped without a table only switches the field
 * mapping for its subtree. Unmatched nodes are descended into with the current mapping and row,
 * and leaf names found in the current mapping write their value into one or more columns. The
 * remaining helpers join address columns, cut text out of raw XML and test a status against a
 * comma-separated list.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;

namespace DortaRo.Common
{
    /// <summary>
    /// 建立建表语句 解析xml、json
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// Starts the walk with no field mapping and no row, so nothing is written until a node
        /// named in nodeMapping supplies a mapping dictionary.
        /// </summary>
        public static void ParseJson(string json, Dictionary<string, MappingData> nodeMapping)
        {
            var obj = JSONConvert.DeserializeObject(json);
            ParseJson(nodeMapping, obj, null, null);
        }
        /// <summary>
        /// Any value that is not a JSONObject arrives here as null through the as casts, and the
        /// null check ends that branch.
        /// </summary>
        private static void ParseJson(Dictionary<string, MappingData> nodeMapping, JSONObject jsonObj, Dictionary<string, string> mapping, DataRow dr)
        {
            if (jsonObj == null)
                return;
            foreach (var key in jsonObj.Keys)
            {
                // nodeMapping is checked before the current field mapping, so a key present in
                // both always opens a row or switches the mapping and is never stored as a value.
                if (nodeMapping.ContainsKey(key))
                {
                    var md = nodeMapping[key];
                    // A skipped key drops its whole subtree, including every value and nested row
                    // beneath it.
                    if (md.Skip)
                    {
                        continue;
                    }
                    if (md.table != null)
                    {
                        var ndr = md.table.NewRow();
                        // Parent columns are copied before the children are parsed, so a child
                        // value mapped to the same column name overwrites the copied one.
                        if (md.parentCopyColumns != null)
                        {
                            foreach (var name in md.parentCopyColumns)
                            {
                                ndr[name] = dr[name];
                            }
                        }
                        // The whole subtree is read with this node's mappingDic until a deeper
                        // mapped node switches it again.
                        ParseJson(nodeMapping, jsonObj[key] as JSONObject, md.mappingDic, ndr);
                        // The callback runs after every descendant value is in the row and before
                        // the row is added, so it can derive one column from others.
                        if (md.rowAction != null)
                        {
                            md.rowAction(ndr);
                        }
                        // Rows for nested mapped nodes were already added during the recursive
                        // call, so within each table inner rows come before the row of the node
                        // that encloses them.
                        md.table.Rows.Add(ndr);
                    }
                    else
                    {
                        // Without a table, values under this node go into the enclosing row with
                        // the new mapping.
                        ParseJson(nodeMapping, jsonObj[key] as JSONObject, md.mappingDic, dr);
                    }
                }
                else if (mapping == null || !mapping.ContainsKey(key))
                    ParseJson(nodeMapping, jsonObj[key] as JSONObject, mapping, dr);
                else
                {
                    var map = mapping[key];
                    // A map starting with '#' lists several target columns: "#A#B" splits into "",
                    // "A" and "B", the empty piece is skipped, and the same value goes into A and
                    // B.
                    if (map[0] == '#')
                    {
                        var strs = map.Split('#');

                        foreach (var map1 in strs)
                        {
                            if (String.IsNullOrEmpty(map1))
                                continue;
                            // The value is stored as its ToString text.
                            if (jsonObj.TryGetValue(key, out var v))
                                dr[map1] = v.ToString();
                        }
                    }
                    else
                    {
                        if (jsonObj.TryGetValue(key, out var v))
                        {
                            dr[map] = v.ToString();

                        }
                    }
                }
            }
        }
        /// <summary>
        /// The walk starts at the children of the document element, so the root element itself is
        /// never matched against nodeMapping.
        /// </summary>
        public static void ParseXml(string xml, Dictionary<string, MappingData> nodeMapping)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            ParseXml(nodeMapping, doc.DocumentElement, null, null);

        }

        private static void ParseXml(Dictionary<string, MappingData> nodeMapping, XmlNode parentNode,
            Dictionary<string, string> mapping, DataRow dr)
        {
            foreach (XmlNode node in parentNode)
            {
                // Text, comment and other non-element children are skipped here, because leaf
                // values are read through InnerText instead.
                if (node.NodeType != XmlNodeType.Element)
                    continue;
                // Matching uses node.Name, which includes any namespace prefix, and otherwise
                // follows the same rules as the JSON walk.
                if (nodeMapping.ContainsKey(node.Name))
                {
                    var md = nodeMapping[node.Name];
                    if (md.Skip)
                    {
                        continue;
                    }
                    if (md.table != null)
                    {
                        var ndr = md.table.NewRow();
                        if (md.parentCopyColumns != null)
                        {
                            foreach (var name in md.parentCopyColumns)
                            {
                                ndr[name] = dr[name];
                            }
                        }
                        ParseXml(nodeMapping, node, md.mappingDic, ndr);
                        if (md.rowAction != null)
                        {
                            md.rowAction(ndr);
                        }
                        md.table.Rows.Add(ndr);
                    }
                    else
                    {
                        ParseXml(nodeMapping, node, md.mappingDic, dr);
                    }
                }
                else if (mapping == null || !mapping.ContainsKey(node.Name))
                    ParseXml(nodeMapping, node, mapping, dr);
                else
                {
                    var map = mapping[node.Name];
                    // The same '#'-separated multi-column rule as in the JSON walk applies here.
                    if (map[0] == '#')
                    {
                        var strs = map.Split('#');

                        foreach (var t in strs)
                        {
                            if (String.IsNullOrEmpty(t))
                                continue;
                            // InnerText joins the text of all descendants, and a mapped element is
                            // not descended into, so an element with children stores their
                            // combined text.
                            dr[t] = node.InnerText;
                        }
                    }
                    else
                        dr[map] = node.InnerText;

                }
            }
        }

        /// <summary>
        /// Produces one T-SQL batch for the table ShopId + is_Guard + TableName in Dbname. The
        /// batch drops an existing table whose column count, leaving out ID_Num and old, differs
        /// from the expected count. It then creates the table if it is absent and finally truncates
        /// it. For example, shop "S1", guard "0" and table "Orders" give [S10Orders].
        /// </summary>
        public static StringBuilder GetCreateTableSql(DataTable dt, string Dbname, string ShopId, string is_Guard, string[] specialCol, bool add_Identity)
        {



            var columnLength = dt.Columns.Count;
            if (add_Identity)
            {
                // The two extra columns are the ID_Num and old pair added to the create statement
                // below.
                columnLength = columnLength + 2;
            }

            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format("if  exists (select id from {2}..sysobjects where name = '{0}{1}')  begin  ",
                ShopId + is_Guard, dt.TableName, Dbname));
            // @ta_count is a varchar, so the comparison with the expected count is done on text.
            sql.Append(string.Format(" declare @ta_count varchar(200) set @ta_count =( Select Count(*) From {2}..SysColumns Where ID= OBJECT_ID('{2}..[{0}{1}]')and name not in('ID_Num','old'))",
                ShopId + is_Guard, dt.TableName, Dbname));
            sql.Append(string.Format(" if(@ta_count !='{2}')  begin   drop table {3}..[{0}{1}]   end  ", ShopId + is_Guard, dt.TableName, columnLength.ToString(), Dbname));
            sql.Append(" end  ");

            // This runs after the possible drop, so a table whose count matched is kept as it is,
            // and only a missing or dropped table is created.
            sql.Append(string.Format(" if not exists (select id from {2}..sysobjects where name = '{0}{1}')  begin  create table {2}..[{0}{1}] (", ShopId + is_Guard, dt.TableName, Dbname));
            if (add_Identity)
            {
                sql.Append(" [ID_Num] [int] IDENTITY(1,1) NOT NULL, [old] [int] default 0,");
            }
            var aa = 0;
            foreach (DataColumn dc in dt.Columns)
            {
                var bol = false;
                // A column listed in specialCol takes precedence over the 订单编号 rule and always
                // becomes varchar(max).
                if (null != specialCol)
                {
                    foreach (var str in specialCol)
                    {
                        if (str == dc.ColumnName)
                        {
                            sql.Append(dc.ColumnName).Append(" ").Append("varchar(max) ,");
                            bol = true;
                            break;
                        }
                    }
                }

                if (!bol)
                {
                    // 订单编号 gets a bounded width because a varchar(max) column cannot be an index
                    // key, and this column is indexed below.
                    if (dc.ColumnName == "订单编号")
                    {
                        sql.Append(dc.ColumnName).Append(" ").Append("varchar(200) ,");
                        aa = 1;
                    }
                    else
                    {
                        sql.Append(dc.ColumnName).Append(" ").Append("varchar(max) ,");
                    }
                }
            }
            // Removes the comma left after the last column definition.
            sql.Remove(sql.Length - 1, 1);
            sql.Append(" ) ");
            // The index is created inside the create block, so it is only built for a table
            // created by this batch.
            if (aa == 1)
                sql.Append(string.Format(" create index [IX_{0}{1}_订单编号] on {2}..[{0}{1}] ( 订单编号 asc)", ShopId + is_Guard, dt.TableName, Dbname));
            sql.Append(" end  ");
            // Truncation runs on every call, so the table is empty after the batch whether it was
            // kept or newly created.
            sql.Append(string.Format(" truncate table {2}..[{0}{1}] ", ShopId + is_Guard, dt.TableName, Dbname));
            return sql;
        }

        /// <summary>
        /// Follows the same drop, create and truncate flow as GetCreateTableSql, but names the
        /// table ShopId + TableName + Type. The column count it compares includes every column.
        /// Column widths are bounded: 8000 for 产品简介, 3000 for other specialCol columns, 200 for
        /// 订单编号 and 1500 for the rest.
        /// </summary>
        public static StringBuilder GetCreateTableSqltwo(DataTable dt, string Dbname, string ShopId, string Type, string[] specialCol, bool add_Identity)
        {



            var columnLength = dt.Columns.Count;
            if (add_Identity)
            {
                // Because the count below includes ID_Num and old, a table created with the
                // identity pair and 5 data columns has 7 columns and matches 5 + 2.
                columnLength = columnLength + 2;
            }

            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format("if  exists (select id from {2}..sysobjects where name = '{0}{1}')  begin  ",
                ShopId, dt.TableName + Type, Dbname));
            sql.Append(string.Format(" declare @ta_count varchar(200) set @ta_count =( Select Count(*) From {2}..SysColumns Where ID= OBJECT_ID('{2}..[{0}{1}]'))",
                ShopId, dt.TableName + Type, Dbname));
            sql.Append(string.Format(" if(@ta_count !='{2}')  begin   drop table {3}..[{0}{1}]   end  ", ShopId, dt.TableName + Type, columnLength.ToString(), Dbname));
            sql.Append(" end  ");

            sql.Append(string.Format(" if not exists (select id from {2}..sysobjects where name = '{0}{1}')  begin  create table {2}..[{0}{1}] (", ShopId, dt.TableName + Type, Dbname));
            if (add_Identity)
            {
                sql.Append(" [ID_Num] [int] IDENTITY(1,1) NOT NULL, [old] [int] default 0,");
            }
            var aa = 0;
            foreach (DataColumn dc in dt.Columns)
            {
                var bol = false;
                if (null != specialCol)
                {
                    foreach (var str in specialCol)
                    {
                        if (str == dc.ColumnName)
                        {
                            if (str == "产品简介")
                                sql.Append(dc.ColumnName).Append(" ").Append("varchar(8000) ,");
                            else
                                sql.Append(dc.ColumnName).Append(" ").Append("varchar(3000) ,");
                            bol = true;
                            break;
                        }
                    }
                }

                if (!bol)
                {
                    if (dc.ColumnName == "订单编号")
                    {
                        sql.Append(dc.ColumnName).Append(" ").Append("varchar(200) ,");
                        aa = 1;
                    }
                    else
                        sql.Append(dc.ColumnName).Append(" ").Append("varchar(1500) ,");
                }
            }
            sql.Remove(sql.Length - 1, 1);
            sql.Append(" ) ");
            if (aa == 1)
                sql.Append(string.Format(" create index [IX_{0}{1}_订单编号] on {2}..[{0}{1}] ( 订单编号 asc)", ShopId, dt.TableName + Type, Dbname));
            sql.Append(" end  ");
            sql.Append(string.Format(" truncate table {2}..[{0}{1}] ", ShopId, dt.TableName + Type, Dbname));
            return sql;
        }

        /// <summary>
        /// Every listed column must exist in the row, since the DataRow indexer throws
        /// ArgumentException for an unknown name. DBNull values become empty text, so missing parts
        /// still leave their space separators.
        /// </summary>
        public static void CombineAddress(DataRow dr)
        {
            dr["收货地址"] = string.Join(" ",
                dr["收货人国家"].ToString(),
                dr["收货人省份"].ToString(),
                dr["收货人城市"].ToString(),
                dr["收货人地区"].ToString(),
                dr["收货人详细地址"].ToString(),
                dr["收货人邮编"].ToString()
                );
        }
        /// <summary>
        /// Finds the first literal "&lt;name&gt;", so a tag with attributes or spaces does not
        /// match. The result is the text up to the next "&lt;/" of any tag. For
        /// "&lt;a&gt;&lt;b&gt;x&lt;/b&gt;&lt;/a&gt;" and "a", the start is 0 + 3 = 3 and the next
        /// "&lt;/" is at 7, giving "&lt;b&gt;x".
        /// </summary>
        public static string GetNodeText(string xml, string nodeName)
        {

            var idx = xml.IndexOf(string.Format("<{0}>", nodeName));
            if (idx < 0)
                return null;
            // Steps past the '<', the name and the '>', which is the name length plus 2.
            idx += (nodeName.Length + 2);
            var endIdx = xml.IndexOf("</", idx);
            if (endIdx < 0)
                return null;
            return xml.Substring(idx, endIdx - idx);
        }

        /// <summary>
        /// A match at position 0 returns true at once. Any later match is confirmed only by
        /// splitting on commas and comparing trimmed, lowercased items. For "A,B" and "B", IndexOf
        /// gives 2 and the split finds "B", so the result is true. The first IndexOf is
        /// case-sensitive, so a status that differs only in case returns false before the split.
        /// </summary>
        public static bool IsAllowedStatus(string allowedStatuses, string orderStatus)
        {
            var idx = allowedStatuses.IndexOf(orderStatus);
            if (idx < 0)
                return false;
            if (idx == 0)
                return true;
            if (allowedStatuses.IndexOf(",") > 0)
            {
                string[] tmpAllowedStatuses = allowedStatuses.Split(',');
                foreach (string statuses in tmpAllowedStatuses)
                {
                    if (statuses.Trim().ToLower() == orderStatus.Trim().ToLower())
                    {
                        return true;
                    }
                }
            }

            return false;


        }
    }
}
