/*
 * Builds order XML from DataTables and turns JSON text and column headers into DataTables.
 * CreateWait_Trade sets up the column-to-element maps for an order and its product lines and
 * passes them to MakeXml. MakeXml walks the chosen order numbers, writes one order element per
 * number from the first matching trade row, and wraps the matching item rows in product elements,
 * using MakeRowXml for every row. RedisToDataRow renames columns through a lookup shaped like the
 * one SetDtDic builds. JsonToDataTable parses a flat one-array JSON string into a table whose
 * cells hold strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ElogsCBase;
using System.Windows.Forms;

namespace DortaRo.Common
{
    public class XmlMake
    {
        /// <summary>
        /// 订单XML前的准备
        /// </summary>
        /// <param name="tradeTable"></param>
        /// <param name="itemTable"></param>
        /// <returns></returns>
        public static string CreateWait_Trade(DataTable tradeTable,DataTable itemTable,Dictionary<string,int> dicList)
        {
            // Keys are trade-table column names and values are XML element names. A column missing
            // from the table still yields an empty element, so every order carries all of these
            // elements.
            Dictionary<string, string> DDic = new Dictionary<string, string>();//订单模型的键值对
            DDic.Add("快递公司编号", "ExpressId");
            DDic.Add("快递单号", "TrackingNum");
            DDic.Add("平台编号","OrderId");
            DDic.Add("发货人姓名", "SenderName");
            DDic.Add("发货人邮编", "SenderPostCode");
            DDic.Add("发货人所在省", "SenderProv");
            DDic.Add("发货人所在市", "SenderCity");
            DDic.Add("发货人地址", "SenderAddress");
            DDic.Add("SenderPhone", "SenderPhone");
            DDic.Add("SenderMobile", "SenderMobile");
            DDic.Add("SendStartTime", "SendStartTime");
            DDic.Add("SendEndTime", "SendEndTime");
      
            DDic.Add("收货人姓名", "ReceiverName");
            DDic.Add("收货人邮编", "ReceiverPostCode");
            DDic.Add("收货人所在省", "ReceiverProv");
            DDic.Add("收货人所在市", "ReceiverCity");
            DDic.Add("收货人地址", "ReceiverAddress");
            DDic.Add("ReceiverPhone", "ReceiverPhone");
            DDic.Add("InsuranceValue", "InsuranceValue");
            DDic.Add("IsPackaged", "IsPackaged");
            DDic.Add("Special", "Special");
            DDic.Add("Remark", "Remark");


            // Same shape for item rows: each item row becomes ProName, ProNum and ProMark
            // elements.
            Dictionary<string, string> PDic = new Dictionary<string, string>();//产品模型的键值对
            PDic.Add("物品名称", "ProName");
            PDic.Add("物品数量", "ProNum");
            // No column is named by the empty key, so ProMark comes out as an empty element
            // through MakeRowXml's missing-column branch.
            PDic.Add("", "ProMark");  //传空
            Dictionary<string, string> NodeDic = new Dictionary<string, string>();
            string strXML = null;
            // The keys of dicList choose which orders are written and in what order; MakeXml does
            // not read its int values.
            strXML = MakeXml("Orders", "OrderInfo", tradeTable, "Pros", "ProInfo", itemTable, DDic, PDic, dicList);
            return strXML;
        }
        #region XML拼接
        /// <summary>
        /// 客户端得到XML方法
        /// </summary>
        /// <param name="FilstNode">第一个大节点</param>
        /// <param name="NodeName">根节点</param>
        /// <param name="tradeTable">主表</param>
        /// <param name="productNode">产品节点</param>
        /// <param name="ChildNodeName">每个产品节点</param>
        /// <param name="itemTable">子表</param>
        /// <param name="dic1">主表转换对象</param>
        /// <param name="dic2">子表转换对象</param>
        /// <param name="dicList">选择项</param>
        /// <returns></returns>
        public static string MakeXml(string FilstNode,string NodeName, DataTable tradeTable, string productNode, string ChildNodeName, DataTable itemTable, Dictionary<string, string> dic1, Dictionary<string,string> dic2,Dictionary<string,int> dicList)
        {
            StringBuilder strXML = new StringBuilder();
            strXML.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            // The root XmlInfo element declares the standard xsi and xsd namespace prefixes and
            // wraps the single FilstNode element that holds every order.
            strXML.Append("<XmlInfo xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
            strXML.Append("<").Append(FilstNode).Append(">");
            DataRow[] Rows,Rows2;
            foreach(KeyValuePair<string,int> a in dicList)
            {
                // Doubling the quote keeps an order number with an apostrophe inside the Select
                // filter literal; for example O'1 becomes the literal 'O''1'.
                Rows = tradeTable.Select("订单编号='"+a.Key.Replace("'", "''")+"'");
                Rows2 = itemTable.Select("订单编号='"+a.Key.Replace("'", "''")+"'");
                strXML.Append("<").Append(NodeName).Append(">");
                // Only the first matching trade row is used, so each key must match at least one
                // trade row or Rows[0] throws; any further matches are ignored.
                strXML.Append(MakeRowXml(Rows[0], dic1, null));
                // An empty productNode or ChildNodeName drops that wrapper element, leaving the
                // row elements directly inside the enclosing element.
                if(!string.IsNullOrEmpty(productNode))
                strXML.Append("<").Append(productNode).Append(">");
                // Select returns an empty array when no item matches, which gives an order with an
                // empty product wrapper.
                if(Rows2!=null&&dic2!=null)
                foreach(DataRow Dr1 in Rows2)
                {
                    if(!string.IsNullOrEmpty(ChildNodeName))
                        strXML.Append("<").Append(ChildNodeName).Append(">");
                    strXML.Append(MakeRowXml(Dr1, dic2, null));
                    if (!string.IsNullOrEmpty(ChildNodeName))
                        strXML.Append("</").Append(ChildNodeName).Append(">");
                }
                if (!string.IsNullOrEmpty(productNode))
                    strXML.Append("</").Append(productNode).Append(">");
                strXML.Append("</").Append(NodeName).Append(">");
               
            }
            // Closes FilstNode and then the XmlInfo root, matching the two openings above.
            strXML.Append("</").Append(FilstNode).Append(">").Append("</").Append("XmlInfo").Append(">");
            return strXML.ToString();
        }
        /// <summary>
        /// 把一行数据绑定到XML
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <param name="dic">节点之间的对应关系集合</param>
        /// <param name="Key">字典中的键  或者为 NULL</param>
        /// <returns></returns>
        static string MakeRowXml(DataRow dr, Dictionary<string, string> dic, string Key)
        {
            // Writes one element per dictionary entry, in the dictionary's enumeration order,
            // whether or not the row has that column. The set of elements is therefore fixed by
            // the dictionary and not by the table.
            StringBuilder strXML = new StringBuilder("");
            foreach (KeyValuePair<string, string> items in dic)
            {
                if (dr.Table.Columns.Contains(items.Key))
                {
                    // The characters <, > and & are removed, not escaped, so a value such as
                    // A&B<1> is written as AB1. DBNull prints as empty text.
                    strXML.Append("<").Append(items.Value).Append(">").Append(dr[items.Key] == null ? "" : dr[items.Key].ToString().Replace("<", "").Replace(">", "").Replace("&", ""));
                    strXML.Append("</").Append(items.Value).Append(">");
                }
                else
                {
                    strXML.Append("<").Append(items.Value).Append(">").Append("");
                    strXML.Append("</").Append(items.Value).Append(">");
                }
            }
            return strXML.ToString();
        }
        /// <summary>
        /// dirJson2Hash替换表头里面的字段
        /// </summary>
        /// <param name="jsondr">dirJson2Hash对象</param>
        /// <param name="dt">数据表</param>
        /// <returns></returns>
        public static DataTable RedisToDataRow(Dictionary<string,string> jsondr,DataTable dt)
        {
            // Renames every column in place by looking up its current name in jsondr. A column
            // with no entry makes the indexer throw KeyNotFoundException, and the columns already
            // renamed stay renamed. The same table instance is returned.
            foreach (DataColumn dc in dt.Columns)
            {
                dc.ColumnName = jsondr[dc.ColumnName].ToString();
            }
            return dt;
        }
        /// <summary>
        /// 创建表头的key value
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> SetDtDic()
        {
            // Keys are lowercase field names and values are the headers used as column names;
            // several keys map to themselves.
            Dictionary<string, string> newDic = new Dictionary<string, string>(){
                {"dbname","主帐号"},{"password","主账号密码"},{"serverurl","服务器地址"},{"opterdbname","操作账号"},{"shopid","店铺编号"},
                {"key1","key1"},{"key2","key2"},{"key3","key3"},{"key4","key4"},{"key5","key5"},
                {"key6","key6"},{"operatetype","操作类型"},{"docstatus","单据状态"},{"starttime","开始时间"},{"endtime","结束时间"},{"syninterval","同步间隔"},
                {"buyid","买家id"},{"syntype","同步方式"},{"plattype","平台类型"},{"failnum","失败重试次数"},{"startpage","开始页码"},
                {"endpage","结束页码"},{"tradenum","线程数"},{"classname","类"},{"mothodname","方法"},{"filename","文件"},
                {"statusname","状态必传"},{"changeserver","中转服务器"},{"iswuliubao","启用物流宝发货"},{"istradedetaile","启用明细对比"},{"rdsidserver","RDS服务器"},
                {"isenabe","是否启用"},{"isnetwork","是否内网"},{"wangwang","旺旺"},{"isactive","是否激活"},{"wangwangid","旺旺ID"},
                {"rdsid","rdsid"},{"isserveritem","是否导入服务类产品"},{"isward","是否守护"},{"objexplain","objexplain"},{"pagesize","分页条数"},{"syntimespan","同步时间段"},
                {"softversion","软件版本"},{"isverify","启用建权"},{"isabroad","是否海外购"},{"isdelivery","是否批量发货"},
                {"vmcode","VM编码"},{"isvmenable","VM启用状态"},{"tradedealstatus","订单交易状态"},{"tradedelaytime","订单延时时间"},{"tradecount","订单总条数"}

            };
            return newDic;
        }
        /// <summary>
        /// Json转datatable
        /// </summary>
        /// <param name="strJson"></param>
        /// <returns></returns>
        public static DataTable JsonToDataTable(string strJson)
        {
            try
            {
                // The table name is the text between the first { and the first :[ with its quotes
                // kept, so {"ImportModel":[...]} gives "ImportModel" including the quotation
                // marks.
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"(?<={)[^:]+(?=:\[)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                //取最外层的
                string tableName = reg.Match(strJson).Value;

                DataTable dt = null;
                //去掉{"ImportModel":[ 和最后的]}
                strJson = strJson.Substring(strJson.IndexOf("[") + 1);
                // Only the first array is read, because everything from its first ] onward is
                // dropped.
                strJson = strJson.Substring(0, strJson.IndexOf("]"));
                //获取数据       
                reg = new System.Text.RegularExpressions.Regex(@"(?<={)[^}]+(?=})");
                System.Text.RegularExpressions.MatchCollection mc = reg.Matches(strJson);
                for (int i = 0; i < mc.Count; i++)
                {
                    string strRow = mc[i].Value;
                    // Fields are split on commas and each field on colons. For example
                    // {"a":"1","b":"x%20y"} becomes columns a and b holding 1 and x y, after the
                    // quotes are stripped and the text is URL-decoded.
                    string[] strRows = strRow.Split(',');
                    //创建表
                    if (dt == null)
                    {
                        // The first object fixes the columns; later objects fill them by position,
                        // not by name.
                        dt = new DataTable();
                        dt.TableName = tableName;
                        foreach (string str in strRows)
                        {
                            DataColumn dc = new DataColumn();
                            string[] strCell = str.Split(':');
                            dc.ColumnName = strCell[0].Replace("\"", "");
                            dt.Columns.Add(dc);
                        }
                        dt.AcceptChanges();
                    }
                    //增加内容 
                    DataRow dr = dt.NewRow();
                    for (int j = 0; j < strRows.Length; j++)
                    {
                        // Each cell takes the second colon-separated piece of its field.
                        dr[j] = System.Web.HttpUtility.UrlDecode(strRows[j].Split(':')[1].Replace("\"", "")); ;
                    }

                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                }

                // Returns null when the array holds no object, because dt is only created for the
                // first row.
                return dt;
            }
            catch (Exception err)
            {
                // Any parse failure is logged under the startup folder and reported as null, the
                // same result as an empty array.
                DortaRo.Common.Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "JsonToDataTable:" + err.ToString(), Application.StartupPath + "\\VM发货\\Run_err\\err_.log", false);
                return null;
            }
        }
        #endregion
    }
}
