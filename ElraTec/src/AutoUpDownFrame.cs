/*
 * Pushes stock quantities and listing state for shop items to the Taobao open API. ItemInit loads
 * credentials from a configuration row into the instance fields. GetReq_parms copies them into a
 * fresh request dictionary, and UpdateSKU, UpItem and DownItem each add their own method
 * parameters, call TaobaoJsonRestClient.RetryApi, and turn the response into a result code plus
 * error text. UpdateUpDownInfo drives the batch: for each row of the first table it chooses among
 * the quantity update, listing and delisting calls, then writes the outcome and the remembered
 * quantity back into the row. ItemInit must run before the request builders, because they read the
 * fields it fills.
 */
using DortaRo;
using DortaRo.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;

namespace ElraTec
{
    /// <summary>
    /// 淘宝上下架
    /// </summary>
    public class AutoUpDownFrame : ZendazoDataCheck, IAutoUpDownFrame
    {
        Init init = new Init();
        DataSchemas datas = new DataSchemas();
        /// <summary>
        /// These credentials are filled by ItemInit from Init.InitUpDownList and stay null until
        /// then. TryGetValue also sets a field to null when its key is missing from the dictionary.
        /// </summary>
        string secrets = null;
        string app_key = null;
        string seller_nick = null;
        string session = null;
        TaobaoJsonRestClient client = new TaobaoJsonRestClient();
        /// <summary>
        /// Calls the inherited Set with the task label and batch first, then copies the four
        /// credential keys into the fields. The returned dictionary is the one from
        /// Init.InitUpDownList, so callers can still read any other keys it holds.
        /// </summary>
        public Dictionary<string, string> ItemInit(DataRow dr, string runbatch)
        {
            Set(dr, "上下架", runbatch);
            Dictionary<string, string> dic = Init.InitUpDownList(dr);
            dic.TryGetValue("secrets", out secrets);
            dic.TryGetValue("app_key", out app_key);
            dic.TryGetValue("seller_nick", out seller_nick);
            dic.TryGetValue("session", out session);
            return dic;
        }
        public Dictionary<string, string> GetReq_parms()
        {
            // A new dictionary per call lets each API method Add its own keys without hitting
            // Dictionary.Add's duplicate-key exception. seller_nick is loaded by ItemInit but is
            // not part of any request.
            Dictionary<string, string> req_param = new Dictionary<string, string>();
            req_param.Add("secrets", secrets);
            req_param.Add("app_key", app_key);
            req_param.Add("session", session);
            return req_param;
        }
        /// <summary>
        /// 淘宝上下架
        /// </summary>
        /// <param name="dr">参数dr</param>
        /// <param name="upData">上下架数据</param>
        /// <returns></returns>
        public DataSet UpdateUpDownInfo(DataRow dr, DataSet upData, string runbatch,out string filepath1 ,out string errmsg)
        {
            // Credentials are re-read from dr on every batch, so one instance can serve different
            // shops in turn.
            ItemInit(dr, runbatch);
            string result = string.Empty;
            filepath1 = filepath;
            errmsg = null;
            // A null dataset, one with no tables, or one with an empty first table is returned as
            // is, with errmsg left null.
            if (upData != null && upData.Tables.Count > 0 && upData.Tables[0].Rows.Count > 0)
            {
                for (int k = 0; k < upData.Tables[0].Rows.Count; k++)
                {
                    DataRow row = upData.Tables[0].Rows[k];
                    string num_iid = row["商品数字id"].ToString();  //商品编码
                    string properties = row["商品属性"].ToString(); //属性ID
                    string Updatenum = row["图片库存"].ToString();  //图片店铺库存
                    string outid = row["条形码"].ToString();        //条形码
                    string lastnum = row["上次更新数量"].ToString();
                    #region 是否更新条形码
                    // A "False" flag blanks the barcode, and UpdateSKU then leaves outer_id out of
                    // the request entirely.
                    if (row["是否更新条形码"].ToString() == "False") { outid = ""; }  //条形码256length
                    #endregion
                    // 系统逻辑: 
                    // 当是默认更新时,则不更新上下架,切上一次的数量和本次的数量相等
                    if (row["自动上下架状态"].ToString() == "默认更新" &&
                        row["上次更新数量"].ToString() == Updatenum)
                    {
                        // Both values are compared as text, so a stored "5" and a new "05" count
                        // as a change. A skipped row keeps its old count and is not reported
                        // through PostMsg.
                        row["操作结果"] = "默认更新,库存没有变化"; continue;
                    }
                    else
                    {
                        // Recorded before the calls; the previous count is restored below if an
                        // API call fails.
                        row["上次更新数量"] = Updatenum.ToString();
                    }
                    // Main products call UpdateSKU with empty properties, which selects
                    // taobao.item.update and its num field. Other rows pass their properties and
                    // go through taobao.item.sku.update.
                    if (row["是否主产品"].ToString() == "True")//主产品
                    {
                        if (row["操作类型"].ToString() == "可以上架")
                        {
                            // errmsg is overwritten by every call, so this restore is the only one
                            // that reacts to a failed quantity update; the check after the branch
                            // sees only the last call's outcome.
                            result = UpdateSKU(num_iid,"", Updatenum, outid, out errmsg);
                            if (!string.IsNullOrEmpty(errmsg)) { row["上次更新数量"] = lastnum; }
                            // Listing is requested even when the quantity update failed, and
                            // result ends up holding the listing outcome.
                            result = UpItem(num_iid, Updatenum, out errmsg);
                        }
                        else
                        {
                            // Any operation type other than "可以上架" sends a zero quantity. The
                            // remembered count is set to "0" to match what is sent, not the row's
                            // image stock.
                            row["上次更新数量"] = "0";
                            result = UpdateSKU(num_iid, "", "0", outid, out errmsg);
                            // On error, result holds the sub_code. Only this specific rejection of
                            // a zero quantity leads to delisting the item, after which the zero
                            // update is sent again.
                            if (!string.IsNullOrEmpty(errmsg) && result == "isv.item-update-service-error:FORBIDDEN_QUANTITY_ZERO_ERROR")
                            {
                                result = DownItem(num_iid, out errmsg);
                                // The retry passes the row's properties, so a non-empty value
                                // routes it through taobao.item.sku.update. Its return value is
                                // dropped and result keeps the delisting outcome, while errmsg
                                // takes the retry's error text.
                                UpdateSKU(num_iid, properties, "0", outid, out errmsg);
                            }
                        }
                    }
                    else
                    {
                        if (row["操作类型"].ToString() == "可以上架")
                        {
                            result = UpdateSKU(num_iid, properties, Updatenum, outid, out errmsg);
                            if (!string.IsNullOrEmpty(errmsg)) { row["上次更新数量"] = lastnum; }
                            result = UpItem(num_iid, Updatenum, out errmsg);
                        }
                        else
                        {
                            // Same zero-stock path as for main products, except that the first
                            // update already targets the SKU named by properties.
                            row["上次更新数量"] = "0";
                            result = UpdateSKU(num_iid, properties, "0", outid, out errmsg);
                            if (!string.IsNullOrEmpty(errmsg) && result == "isv.item-update-service-error:FORBIDDEN_QUANTITY_ZERO_ERROR")
                            {
                                result = DownItem(num_iid, out errmsg);
                                UpdateSKU(num_iid, properties, "0", outid, out errmsg);
                            }
                        }
                    }
                    // Restores the count from before this row was processed when the last call in
                    // the branch reported an error, so a later default-mode run compares against
                    // that earlier value.
                    if (!string.IsNullOrEmpty(errmsg)) { row["上次更新数量"] = lastnum; }
                    row["操作结果"] = result;
                    // Each processed row is reported with barcode, operation type, quantity and
                    // result.
                    downInfoHandler.PostMsg(downLoaderInfo, "", Operation, "条形码" + outid + "类型" + row["操作类型"].ToString() + "数量" + Updatenum + "结果" + result, "", "");
                }
            }
            // The same dataset is returned, with 上次更新数量 and 操作结果 changed in place.
            return upData;
        }
        /// <summary>
        /// UpdateSKU
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="quantity"></param>
        /// <returns></returns>
        public string UpdateSKU(string num_iid, string properties, string quantity, string outer_id, out string errMsg)
        {
            string flag = string.Empty;
            errMsg = string.Empty;
            StringBuilder str = new StringBuilder();
            Dictionary<string, string> req_param = GetReq_parms();
            string outfile = string.Empty;
            string mymethod;
            // Empty properties means an item-level update of num through taobao.item.update.
            // Otherwise the SKU named by properties gets quantity through taobao.item.sku.update.
            if (string.IsNullOrEmpty(properties))
            {
                mymethod = "taobao.item.update";
                req_param.Add("num", quantity);
            }
            else
            {
                mymethod = "taobao.item.sku.update";
                req_param.Add("properties", properties);
                req_param.Add("quantity", quantity);
            }
            req_param.Add("method", mymethod);
            req_param.Add("num_iid", num_iid);
            // outer_id is added only when non-empty, so an empty barcode never reaches the
            // request.
            if (!string.IsNullOrEmpty(outer_id))
                req_param.Add("outer_id", outer_id);
            str.Append(TaobaoJsonRestClient.RetryApi(req_param, "", mymethod, retryMax, secrets, filename, null, null, out outfile));
            // A reply of ten characters or fewer is treated as no usable response. errMsg and the
            // returned flag are then both set to the same failure text.
            if (str.Length > 10)
            {
                string responseXML = str.ToString();
                if (responseXML.Contains("error_response"))
                {
                    // These checks are plain substring tests on the whole reply. sub_code and
                    // sub_msg are preferred over the general code and msg.
                    if (responseXML.Contains("sub_code"))
                    {
                        flag = GetXMLNodeValue(responseXML, "sub_code");
                        errMsg = GetXMLNodeValue(responseXML, "sub_msg");
                    }
                    else
                    {
                        flag = GetXMLNodeValue(responseXML, "code");
                        errMsg = GetXMLNodeValue(responseXML, "msg");
                    }
                }
                else
                {
                    // On success errMsg stays empty, which is the condition UpdateUpDownInfo tests
                    // for.
                    flag = "更新成功";
                }
            }
            else
            {
                errMsg = flag = mymethod + "接口调用错误";
            }
            return flag;
        }

        public string UpItem(string num_iid, string num, out string errMsg)
        {
            string flag = string.Empty;
            errMsg = string.Empty;
            StringBuilder str = new StringBuilder();
            Dictionary<string, string> req_param = GetReq_parms();
            string outfile = string.Empty;
            // Lists the item and sends num with it. Response handling matches UpdateSKU, returning
            // "上架成功" on success.
            string mymethod = "taobao.item.update.listing";
            req_param.Add("method", mymethod);
            req_param.Add("num_iid", num_iid);
            req_param.Add("num", num);
            // Failures surface in the same way as in UpdateSKU: a short reply, or a sub_code or
            // code taken from an error_response.
            str.Append(TaobaoJsonRestClient.RetryApi(req_param, "", mymethod, retryMax, secrets, filename, null, null, out outfile));
            if (str.Length > 10)
            {
                string responseXML = str.ToString();
                if (responseXML.Contains("error_response"))
                {
                    if (responseXML.Contains("sub_code"))
                    {
                        flag = GetXMLNodeValue(responseXML, "sub_code");
                        errMsg = GetXMLNodeValue(responseXML, "sub_msg");
                    }
                    else
                    {
                        flag = GetXMLNodeValue(responseXML, "code");
                        errMsg = GetXMLNodeValue(responseXML, "msg");
                    }
                }
                else
                {
                    flag = "上架成功";
                }
            }
            else
            {
                errMsg = flag = "taobao.item.update.listing接口调用错误";
            }
            return flag;
        }

        public string DownItem(string num_iid, out string errMsg)
        {
            string flag = string.Empty;
            errMsg = string.Empty;
            StringBuilder str = new StringBuilder();
            Dictionary<string, string> req_param = GetReq_parms();
            string outfile = string.Empty;
            // Delists the item identified by num_iid alone. Response handling matches UpdateSKU,
            // returning "下架成功" on success.
            string mymethod = "taobao.item.update.delisting";
            req_param.Add("method", mymethod);
            req_param.Add("num_iid", num_iid);
            // As in UpItem, the credentials come from GetReq_parms, so ItemInit must have run
            // first.
            str.Append(TaobaoJsonRestClient.RetryApi(req_param, "", mymethod, retryMax, secrets, filename, null, null, out outfile));
            if (str.Length > 10)
            {
                string responseXML = str.ToString();
                if (responseXML.Contains("error_response"))
                {
                    if (responseXML.Contains("sub_code"))
                    {
                        flag = GetXMLNodeValue(responseXML, "sub_code");
                        errMsg = GetXMLNodeValue(responseXML, "sub_msg");
                    }
                    else
                    {
                        flag = GetXMLNodeValue(responseXML, "code");
                        errMsg = GetXMLNodeValue(responseXML, "msg");
                    }
                }
                else
                {
                    flag = "下架成功";
                }
            }
            else
            {
                errMsg = flag = "taobao.item.update.delisting接口调用错误";
            }
            return flag;
        }
        /// <summary>
        /// 获取节点的Value
        /// </summary>
        public string GetXMLNodeValue(string responseXML, string nodeName)
        {
            string flag = string.Empty; ;
            // GetNodeList is inherited. Only the first matching node's text is used.
            XmlNodeList nodeList = GetNodeList(responseXML, nodeName);
            if (nodeList.Count > 0)
            {
                flag = nodeList[0].InnerText;
            }
            else
            {
                // A missing node gives placeholder text rather than an empty string, so an error
                // reply with no msg node still produces a non-empty errMsg.
                flag = "没有找到节点";
            }
            return flag;
        }
     }
}
