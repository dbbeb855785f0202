/*
 * Stores order records in a local XML file whose root holds one Express_{order number} element per
 * order. Each record holds Order, Product and 条形码 child elements built from the rows of a
 * DataSet's Order, Product and BarCode tables. The lookup, read, insert and delete methods load
 * the file into an XmlDocument and find a record by that element name. Lookups and reads also fall
 * back to matching the text of an Order/快递单号 element, so a tracking number finds its record too.
 * The save methods create the file with CreateXmlFile when it is missing and otherwise append
 * through InsertDataToXmlFile, which refuses orders already present. Most public methods swallow
 * exceptions and return false or null. ScanRowInfo is a separate read-only holder for one scanned
 * barcode.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using MIDETORPublic;

namespace PelnoTix.Helper
{
    class XmlDocHelper
    {
        /// <summary>
        /// 根据文件名和订单号，查询是否包含该订单.
        /// </summary>
        /// <param name="fileName">文件名.</param>
        /// <param name="order">订单号.</param>
        /// <returns>
        ///  布尔类型。
        /// </returns>
        public static bool IsHasOrder(string fileName, string order)
        {
            try
            {
                // A missing file, an empty order and any load or XPath error all give false, so
                // false does not distinguish a missing file from an absent order.
                if (File.Exists(fileName))
                {
                    if (string.IsNullOrEmpty(order))
                    {
                        return false;
                    }

                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, loading does not fetch external resources such as DTDs or
                    // entities that the file references.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(fileName);

                    // The order number becomes part of both an element name and an XPath: order
                    // 1001 looks for a root child named Express_1001, and a number that is not a
                    // valid name token makes SelectSingleNode throw, which the catch returns as
                    // false.
                    string xp = string.Format("Express_{0}", order);
                    XmlElement xe = xmlDoc.DocumentElement;
                    XmlNode xn = xe.SelectSingleNode(xp);
                    if (xn == null)
                    {
                        // Fallback lookup by tracking number, which is stored inside the Order
                        // element of each record.
                        XmlNodeList xnList = xe.SelectNodes("*/Order/快递单号");
                        // Only records that are direct children of the root are searched, and the
                        // first tracking number whose text equals the order exactly wins.
                        foreach (XmlNode n in xnList)
                        {
                            if (n.InnerText == order)
                            {
                                // Here xn is the tracking-number element rather than the record;
                                // only the fact that it is non-null is used.
                                xn = n;
                                break;
                            }
                        }
                    }
                    if (xn != null)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 根据文件名和订单号，查询是否包含该订单.
        /// </summary>
        /// <param name="fileName">文件名.</param>
        /// <param name="order">订单号.</param>
        /// <param name="xmlDocument">XmlDocument对象值.</param>
        /// <returns>
        /// 布尔类型.
        /// </returns>
        public static bool IsHasOrder(string fileName, string order, out XmlDocument xmlDocument)
        {
            try
            {
                // Runs the same lookup as the two-argument overload, but on success it hands back
                // the loaded document so callers can read from it without loading the file again;
                // every false path sets it to null.
                if (File.Exists(fileName))
                {
                    if (string.IsNullOrEmpty(order))
                    {
                        xmlDocument = null;
                        return false;
                    }

                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(fileName);

                    string xp = string.Format("Express_{0}", order);
                    XmlElement xe = xmlDoc.DocumentElement;
                    XmlNode xn = xe.SelectSingleNode(xp);
                    if (xn == null)
                    {
                        XmlNodeList xnList = xe.SelectNodes("*/Order/快递单号");
                        foreach (XmlNode n in xnList)
                        {
                            if (n.InnerText == order)
                            {
                                xn = n;
                                break;
                            }
                        }
                    }
                    if (xn != null)
                    {
                        // Only a found order hands the document back, so a non-null xmlDocument
                        // implies a match.
                        xmlDocument = xmlDoc;
                        return true;
                    }
                    xmlDocument = null;
                    return false;
                }
                xmlDocument = null;
                return false;
            }
            catch
            {
                xmlDocument = null;
                return false;
            }
        }

        /// <summary>
        /// 根据一个xml文档查询是否包含订单编号节点.
        /// </summary>
        /// <param name="xmlDoc">xml文档.</param>
        /// <param name="order">订单编号.</param>
        /// <param name="msg">提示信息.</param>
        /// <returns>布尔值.</returns>
        private static bool IsHasOrder(XmlDocument xmlDoc, string order, ref string msg)
        {
            // This overload has no try, so XPath errors propagate; msg reports the outcome as
            // "订单为空" for an empty order, "没有找到" when the order is absent, "找到" when it is found
            // and "xmlDoc = null" when there is no document.
            if (xmlDoc != null)
            {
                if (string.IsNullOrEmpty(order))
                {
                    msg = "订单为空";
                    return false;
                }
                string xp = string.Format("Express_{0}", order);
                XmlElement xe = xmlDoc.DocumentElement;
                XmlNode xn = xe.SelectSingleNode(xp);
                if (xn == null)
                {
                    XmlNodeList xnList = xe.SelectNodes("*/Order/快递单号");
                    foreach (XmlNode n in xnList)
                    {
                        if (n.InnerText == order)
                        {
                            xn = n;
                            break;
                        }
                    }
                }
                if (xn == null)
                {
                    msg = "没有找到";
                    return false;
                }
                msg = "找到";
                return true;
            }

            msg = "xmlDoc = null";
            return false;
        }

        /// <summary>
        /// 根据一个节点字符串读取本地文件返回几列的datatable.
        /// </summary>
        /// <param name="fileName">本地文件名.</param>
        /// <param name="readType">元素字符串.</param>
        /// <returns>datatable.</returns>
        public static DataTable ReadXmlElementToDataTable(string fileName, string readType)
        {
            // All thirteen columns are always created, so an empty match list still returns a
            // table with this schema.
            DataTable dt = new DataTable();
            dt.Columns.Add("订单编号", typeof(string));
            dt.Columns.Add("验货状态", typeof(string));
            dt.Columns.Add("订单类型", typeof(string));
            dt.Columns.Add("付款状态", typeof(string));
            dt.Columns.Add("处理状态", typeof(string));
            dt.Columns.Add("发货状态", typeof(string));
            dt.Columns.Add("收货人", typeof(string));
            dt.Columns.Add("配送方式", typeof(string));
            dt.Columns.Add("快递单号", typeof(string));
            dt.Columns.Add("支付方式", typeof(string));
            dt.Columns.Add("订单金额", typeof(string));
            dt.Columns.Add("运费", typeof(string));
            dt.Columns.Add("配货员", typeof(string));


            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // There is no existence check or try here, so a missing or malformed file throws to
            // the caller.
            xmlDoc.Load(fileName);
            XmlElement xe = xmlDoc.DocumentElement;
            // The "//" prefix matches elements with this name at any depth; for example, readType
            // "Order" matches every Order element in every record.
            XmlNodeList xnList = xe.SelectNodes("//" + readType);
            foreach (XmlNode n in xnList)
            {
                DataRow dr = dt.NewRow();
                // Each matched element must have all twelve of these children; a missing one makes
                // SelectSingleNode return null, and the InnerText access then throws.
                dr["订单编号"] = n.SelectSingleNode("订单编号").InnerText;
                dr["验货状态"] = n.SelectSingleNode("验货状态").InnerText;
                dr["订单类型"] = n.SelectSingleNode("订单类型").InnerText;
                dr["付款状态"] = n.SelectSingleNode("付款状态").InnerText;
                dr["处理状态"] = n.SelectSingleNode("处理状态").InnerText;
                dr["发货状态"] = n.SelectSingleNode("发货状态").InnerText;
                dr["收货人"] = n.SelectSingleNode("收货人").InnerText;
                dr["配送方式"] = n.SelectSingleNode("配送方式").InnerText;
                dr["快递单号"] = n.SelectSingleNode("快递单号").InnerText;
                dr["支付方式"] = n.SelectSingleNode("支付方式").InnerText;
                dr["订单金额"] = n.SelectSingleNode("订单金额").InnerText;
                dr["运费"] = n.SelectSingleNode("运费").InnerText;
                // The 配货员 value is read from the node right after the matched element, and that
                // node must contain a 配货员 child; only an element that is last in its parent gets
                // an empty value.
                if (n.NextSibling != null)
                {
                    dr["配货员"] = n.NextSibling.SelectSingleNode("配货员").InnerText;
                }
                else
                {
                    dr["配货员"] = "";
                }
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// 根据节点字符串，订单编号读取本地文件中的该节点.
        /// </summary>
        /// <param name="fileName">本地文件名.</param>
        /// <param name="order">订单编号.</param>
        /// <returns>xml节点.</returns>
        public static XmlNode ReadXmlElementData(string fileName, string order)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    // Each call loads the file afresh; the XmlDocument overload avoids this when a
                    // document is already in hand.
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(fileName);
                    string xp = string.Format("Express_{0}", order);
                    XmlNode xn = xmlDoc.DocumentElement.SelectSingleNode(xp);
                    if (xn == null)
                    {
                        XmlNodeList xnList = xmlDoc.DocumentElement.SelectNodes("*/Order/快递单号");
                        foreach (XmlNode n in xnList)
                        {
                            if (n.InnerText == order)
                            {
                                // Climbing two levels moves from the tracking-number element
                                // through Order up to the Express_ record, so both lookup paths
                                // return the whole record.
                                xn = n.ParentNode.ParentNode;
                                break;
                            }
                        }
                        if (xn == null)
                        {
                            return null;
                        }
                        else
                        {
                            return xn;
                        }
                    }
                    return xn;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据节点字符串，订单编号读取本地文件中的该节点.
        /// </summary>
        /// <param name="xmlDoc">本地文档.</param>
        /// <param name="order">订单编号.</param>
        /// <returns>xml节点.</returns>
        public static XmlNode ReadXmlElementData(XmlDocument xmlDoc, string order)
        {
            try
            {
                // Works like the file overload but reads from an already loaded document, so
                // changes made to it and not yet saved are visible.
                if (xmlDoc != null)
                {
                    string xp = string.Format("Express_{0}", order);
                    XmlNode xn = xmlDoc.DocumentElement.SelectSingleNode(xp);
                    if (xn == null)
                    {
                        XmlNodeList xnList = xmlDoc.DocumentElement.SelectNodes("*/Order/快递单号");
                        foreach (XmlNode n in xnList)
                        {
                            if (n.InnerText == order)
                            {
                                xn = n.ParentNode.ParentNode;
                                break;
                            }
                        }
                        if (xn == null)
                        {
                            return null;
                        }

                        return xn;
                    }
                    return xn;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据节点字符串，订单编号读取本地文件中的该节点.
        /// </summary>
        /// <param name="fileName">本地文件名.</param>
        /// <param name="order">订单编号.</param>
        /// <returns>dataset.</returns>
        public static DataSet ReadXmlElementToDataSet(string fileName, string order)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(fileName);
                    string xp = string.Format("Express_{0}", order);
                    XmlNode xn = xmlDoc.DocumentElement.SelectSingleNode(xp);
                    if (xn == null)
                    {
                        XmlNodeList xnList = xmlDoc.DocumentElement.SelectNodes("*/Order/快递单号");
                        foreach (XmlNode n in xnList)
                        {
                            if (n.InnerText == order)
                            {
                                xn = n.ParentNode.ParentNode;
                                break;
                            }
                        }
                        if (xn == null)
                        {
                            return null;
                        }
                    }

                    DataSet ds = new DataSet();
                    // The record's outer XML is re-read into a new DataSet, so its tables come
                    // from the record's child elements rather than from the DataSet that
                    // originally wrote them.
                    ds.ReadXml(new StringReader(xn.OuterXml));
                    return ds;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据节点字符串，订单编号读取本地文件中的该节点.
        /// </summary>
        /// <param name="xmlDoc">本地文档.</param>
        /// <param name="order">订单编号.</param>
        /// <returns>dataset.</returns>
        public static DataSet ReadXmlElementToDataSet(XmlDocument xmlDoc, string order)
        {
            try
            {
                // Follows the same steps as the file overload on an already loaded document; a
                // null document gives null.
                if (xmlDoc != null)
                {
                    string xp = string.Format("Express_{0}", order);
                    XmlNode xn = xmlDoc.DocumentElement.SelectSingleNode(xp);
                    if (xn == null)
                    {
                        XmlNodeList xnList = xmlDoc.DocumentElement.SelectNodes("*/Order/快递单号");
                        foreach (XmlNode n in xnList)
                        {
                            if (n.InnerText == order)
                            {
                                xn = n.ParentNode.ParentNode;
                                break;
                            }
                        }
                        if (xn == null)
                        {
                            return null;
                        }
                    }

                    DataSet ds = new DataSet();
                    ds.ReadXml(new StringReader(xn.OuterXml));
                    return ds;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据存储的文件名和DataSet创建节点并添加到一个XmlDocument对象，并保存.
        /// </summary>
        /// <param name="fileName">文件名.</param>
        /// <param name="ds">dataset.</param>
        /// <returns>布尔类型.</returns>
        public static bool CreateXmlFile(string fileName, DataSet ds)
        {
            try
            {
                // At least two tables are required; the order number is then taken from the table
                // named "Order", and GetValueByColumnName returns an empty string unless that
                // table has exactly one row.
                if (ds == null || ds.Tables.Count < 2)
                {
                    return false;
                }
                string order1 = GetValueByColumnName(ds.Tables["Order"], 0, "订单编号");
                // For example, order number A1 gives the start tag <Express_A1>; trimming the
                // angle brackets below yields the element name Express_A1, which finds the empty
                // record again after parsing.
                string ord1 = string.Format("<Express_{0}>", order1);
                string ord2 = string.Format("</Express_{0}>", order1);

                StringBuilder strBu = new StringBuilder();
                strBu.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                strBu.AppendLine("<ExamineGoods>");
                strBu.AppendLine(ord1);
                strBu.AppendLine(ord2);
                strBu.AppendLine("</ExamineGoods>");

                XmlDocument xmlDoc = new XmlDocument();
                // Parsing the built text fails when the order number is not a valid XML name, and
                // the catch returns false without creating the file.
                xmlDoc.LoadXml(strBu.ToString());

                string orderElementName = ord1.TrimStart('<').TrimEnd('>');
                XmlNode xn = xmlDoc.DocumentElement;
                XmlNode orderNode = xn.SelectSingleNode(orderElementName);
                // A successful fill writes the new document and replaces any file already at that
                // path; a failed fill writes nothing.
                if (CreateElementByDataSet(xmlDoc, orderNode, ds))
                {
                    xmlDoc.Save(fileName);
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///  插入本地文件成功返回true.
        /// </summary>
        /// <param name="fileName">本地文件名.</param>
        /// <param name="ds">保存到本地文件的dataset.</param>
        /// <returns>true or false = 插入本地文件成功或失败.</returns>
        public static bool InsertDataToXmlFile(string fileName, DataSet ds)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    // At least two tables are needed, and the order number comes from the second
                    // table by position rather than by name, so the DataSet's table order matters
                    // here.
                    if (ds == null || ds.Tables.Count <= 1)
                    {
                        return false;
                    }

                    // 如果本地文件中有订单，就不覆盖，直接返回false.
                    if (IsHasOrder(fileName, ds.Tables[1].Rows[0]["订单编号"].ToString()))
                    {
                        // IsHasOrder also matches tracking numbers, so an order number equal to an
                        // existing record's tracking number is refused as well; in either case the
                        // file is left unchanged.
                        return false;
                    }

                    // The file is loaded a second time after the check, because the IsHasOrder
                    // overload used above does not return its document.
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(fileName);
                    XmlElement root = xmlDoc.DocumentElement;

                    string order =
                        ds.Tables[1].Rows[0]["订单编号"].ToString();
                    string xp = string.Format("Express_{0}", order);
                    // The new record is built detached and appended to the root only after
                    // CreateElementByDataSet succeeds, so a rejected DataSet adds nothing; an
                    // accepted record goes after all existing ones.
                    XmlElement xsa1 = xmlDoc.CreateElement(xp);
                    if (CreateElementByDataSet(xmlDoc, xsa1, ds))
                    {
                        root.AppendChild(xsa1);
                        xmlDoc.Save(fileName);
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///  从一个xml文本中删除指定的商品节点.
        /// </summary>
        /// <param name="fileName">文本名.</param>
        /// <param name="expressName">商品编码.</param>
        /// <returns>true or false = 成功或失败.</returns>
        public static bool DeleteSpecifiedNode(string fileName, string expressName)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(fileName);

                XmlElement root = xmlDoc.DocumentElement;
                // Only a direct child of the root named Express_{expressName} is removed; unlike
                // the lookups, there is no fallback by tracking number.
                XmlNode xn = root.SelectSingleNode(string.Format("Express_{0}", expressName));
                if (xn != null)
                {
                    root.RemoveChild(xn);
                }

                // The file is saved and true is returned even when no record matched, so true only
                // means the load and save succeeded.
                xmlDoc.Save(fileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///  从一个xml文本中删除多个订单节点.
        /// </summary>
        /// <param name="fileName">文本名.</param>
        /// <param name="expressName">快递单号.</param>
        /// <returns>true or false = 成功或失败.</returns>
        public static bool DeleteNodes(string fileName, params string[] expressName)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(fileName);

                XmlElement root = xmlDoc.DocumentElement;
                // All removals happen in one loaded document with a single save at the end; names
                // that are not found are skipped, and an exception on any name leaves the file as
                // it was because the save is never reached.
                foreach (string s in expressName)
                {
                    XmlNode xn = root.SelectSingleNode(string.Format("Express_{0}", s));
                    if (xn != null)
                    {
                        root.RemoveChild(xn);
                    }
                }

                xmlDoc.Save(fileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取未验货完成XML文件.
        /// </summary>
        /// <param name="fileName">文件名.</param>
        /// <param name="ds">dataset.</param>
        /// <returns><para>成功两个布尔值。</para><para>成功:</para><para>-<c> true:保存未验货完成 </c></para><para>-<c> false:保存未验货完成失败 </c></para></returns>
        public static bool SaveUnExamineGoodsCompletedData(string fileName, DataSet ds)
        {
            try
            {
                // This path requires at least three tables, a stricter minimum than the two that
                // CreateXmlFile and InsertDataToXmlFile check for themselves.
                if (ds == null || ds.Tables.Count <= 2)
                {
                    return false;
                }
                // A missing file is created with this record as its first entry; an existing file
                // gets the record appended unless the order is already present.
                if (!File.Exists(fileName))
                {
                    if (CreateXmlFile(fileName, ds))
                    {
                        return true;
                    }
                    return false;
                }
                if (InsertDataToXmlFile(fileName, ds))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 得到已验货XML文件.
        /// </summary>
        /// <param name="fileName">文件名.</param>
        /// <param name="ds">dataset.</param>
        /// <returns><para>成功两个布尔值。</para><para>成功:</para><para>-<c> true:保存已验货完成 </c></para><para>-<c> false:保存已验货完成失败 </c></para></returns>
        public static bool SaveExamineGoodsCompletedData(string fileName, DataSet ds)
        {
            try
            {
                // Only an empty DataSet is rejected here; a single-table DataSet still fails
                // inside CreateXmlFile or InsertDataToXmlFile, which both need two.
                if (ds == null || ds.Tables.Count == 0)
                {
                    return false;
                }
                if (!File.Exists(fileName))
                {
                    if (CreateXmlFile(fileName, ds))
                    {
                        return true;
                    }
                    return false;
                }
                if (InsertDataToXmlFile(fileName, ds))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// dataset保存到xml文件.
        /// </summary>
        /// <param name="xmlDoc">xmlDoc对象.</param>
        /// <param name="xe">创建的节点.</param>
        /// <param name="dr">datarow.</param>
        /// <returns>xml节点对象.</returns>
        public static XmlElement CreateElementByDataRow(XmlDocument xmlDoc, XmlElement xe, DataRow dr)
        {
            // Each column becomes a child element named after the column and holding the value's
            // string form, so column names must be valid XML names or CreateElement throws; a
            // DBNull value becomes empty text, and with no columns xe comes back unchanged.
            if (dr.ItemArray.Length > 0)
            {
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    XmlElement ch = xmlDoc.CreateElement(dc.ColumnName);
                    ch.InnerText = dr[dc.ColumnName].ToString();
                    xe.AppendChild(ch);
                }
                return xe;
            }
            return xe;
        }

        /// <summary>
        /// datatable.
        /// </summary>
        /// <param name="xmlDoc">xmlDoc对象.</param>
        /// <param name="xeRoot">创建的根节点.</param>
        /// <param name="secondElement">次根节点.</param>
        /// <param name="dt">datatable.</param>
        /// <returns>xml节点对象.</returns>
        private static XmlNode CreateElementByDataTable(XmlDocument xmlDoc, XmlNode xeRoot, string secondElement, DataTable dt)
        {
            // A null or empty table leaves xeRoot unchanged; otherwise each row is appended in
            // order as its own secondElement element, so two rows give two sibling elements.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    XmlElement xs = xmlDoc.CreateElement(secondElement);
                    foreach (DataColumn dc in dt.Columns)
                    {
                        XmlElement ch = xmlDoc.CreateElement(dc.ColumnName);
                        ch.InnerText = dr[dc.ColumnName].ToString();
                        xs.AppendChild(ch);
                    }

                    xeRoot.AppendChild(xs);
                }
                return xeRoot;
            }
            return xeRoot;
        }

        /// <summary>
        /// dataset保存到xml文件.
        /// </summary>
        /// <param name="xmlDoc">xmlDoc.</param>
        /// <param name="xeRoot">根节点.</param>
        /// <param name="ds">dataset.</param>
        /// <returns>布尔类型.</returns>
        public static bool CreateElementByDataSet(XmlDocument xmlDoc, XmlNode xeRoot, DataSet ds)
        {
            // Only a null or table-less DataSet, or a present but empty Order table, gives false,
            // and each of these checks runs before anything is appended, so false always leaves
            // xeRoot untouched.
            if (ds == null || ds.Tables.Count == 0)
            {
                return false;
            }

            if (IsHasTable(ds, "Order"))
            {
                if (ds.Tables["Order"] != null && ds.Tables["Order"].Rows.Count > 0)
                {
                    string order = "Order";
                    // The Order rows are appended first, directly under xeRoot, as elements named
                    // Order.
                    CreateElementByDataTable(
                    xmlDoc, xeRoot, order, ds.Tables["Order"]);
                }
                else
                {
                    return false;
                }
            }
            // Product and BarCode are optional and tables with other names are ignored; BarCode
            // rows are written as 条形码 elements, so a record's children appear as Order, Product
            // and 条形码 in that order.
            if (IsHasTable(ds, "Product"))
            {
                if (ds.Tables["Product"] != null && ds.Tables["Product"].Rows.Count > 0)
                {
                    string product = "Product";
                    CreateElementByDataTable(xmlDoc, xeRoot, product, ds.Tables["Product"]);
                }
            }
            if (IsHasTable(ds, "BarCode"))
            {
                if (ds.Tables["BarCode"] != null && ds.Tables["BarCode"].Rows.Count > 0)
                {
                    string barCodeStr = "条形码";
                    CreateElementByDataTable(xmlDoc, xeRoot, barCodeStr, ds.Tables["BarCode"]);
                }
            }
            // True does not require an Order table; a DataSet that holds only Product rows still
            // produces a record.
            return true;
        }

        /// <summary>
        /// 根据datatable和行索引，以及列名获取列的值.
        /// </summary>
        /// <param name="dt">传入的datatable.</param>
        /// <param name="rowIndex">行索引.</param>
        /// <param name="columnName">列名.</param>
        /// <returns>列的值.</returns>
        private static string GetValueByColumnName(DataTable dt, int rowIndex, string columnName)
        {
            // A value is returned only when the table has exactly one row, in which case rowIndex
            // must be 0; a null table or any other row count gives an empty string.
            if (dt != null && dt.Rows.Count == 1)
            {
                return dt.Rows[rowIndex][columnName].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 判断ds里是否包含某张表.
        /// </summary>
        /// <param name="ds">dataset.</param>
        /// <param name="tableName">表名.</param>
        /// <returns>布尔类型.</returns>
        private static bool IsHasTable(DataSet ds, string tableName)
        {
            // Names are compared with ==, which is an exact, case-sensitive match.
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.TableName == tableName)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Holds one scan's text, its IsBackupBarcode flag, its BarcodeType and a row index into a main
    /// table; the only constructor sets the values, and the class exposes them through get-only
    /// properties.
    /// </summary>
    public class ScanRowInfo
    {
        /// <summary>
        /// 扫描字符
        /// </summary>
        public string ScanString
        {
            get { return scanString; }
        }

        /// <summary>
        /// 是否重余商品条码
        /// </summary>
        public bool IsBackupBarcode
        {
            get { return isBackupBarcode; }
        }

        /// <summary>
        /// 条码类型
        /// </summary>
        public BarcodeType Bt
        {
            get { return bt; }
        }

        /// <summary>
        /// 当前主表中的行索引
        /// </summary>
        public int RowIndex
        {
            get { return rowIndex; }
        }

        /// <summary>
        /// The only constructor always replaces these initial values, so, for example, the -1 row
        /// index never appears on a constructed instance.
        /// </summary>
        private string scanString = null;
        private bool isBackupBarcode = false;
        private BarcodeType bt = BarcodeType.单品;
        private int rowIndex = -1;

        public ScanRowInfo(string sString, bool isBackup, BarcodeType bType, int index)
        {
            scanString = sString;
            isBackupBarcode = isBackup;
            bt = bType;
            rowIndex = index;
        }
    }
}
