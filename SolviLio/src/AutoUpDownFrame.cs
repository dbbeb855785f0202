/*
 * Pushes stock counts and listing state for a shop's items to the platform, one data row at a
 * time. UpdateUpDownInfo first calls ItemInit, which sets up the base checker and copies the
 * shop's credentials into fields. UpdateSKU, UpItem and DownItem then build each request from
 * those fields through GetReq_parms, so they depend on ItemInit having run. For each row a stock
 * update is sent first, and the listing change follows only when that update reports no error. The
 * row then records the outcome and the quantity last sent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using DortaRo;
using DortaRo.Common;
namespace SolviLio
{
    public class AutoUpDownFrame: EdbDataCheck,IAutoUpDownFrame
    {
        /// <summary>
        /// Credentials copied from the shop row by ItemInit. They stay null until it runs, and
        /// secrets is also handed to RetryApi, where Invoke uses it to compute the request
        /// signature.
        /// </summary>
        private string secrets = null;
        private string app_key = null;
        private string seller_nick = null;
        private string session = null;
        private string method = "post";
		/// <summary>
		/// Calls Set with the operation name 上下架 before reading the row. It returns the full
		/// parameter dictionary and keeps four of its values in fields; a missing key leaves the
		/// matching field null, because TryGetValue writes the default value on a miss.
		/// </summary>
		public Dictionary<string, string> ItemInit(System.Data.DataRow dr, string runbatch)
        {
            this.Set(dr, "上下架", runbatch);
            Dictionary<string, string> dic = Init.InitItemList(dr);
            dic.TryGetValue("sckey", out secrets);
            dic.TryGetValue("spid", out app_key);
            dic.TryGetValue("uin", out seller_nick);
            dic.TryGetValue("token", out session);
            return dic;
        }
        /// <summary>
        /// Builds a new dictionary on every call, so callers can add keys freely. seller_nick is
        /// sent under both uin and sellerUin. Invoke may rename spid and token in this copy without
        /// touching the fields.
        /// </summary>
        public Dictionary<string, string> GetReq_parms()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("sckey", secrets);
            dic.Add("spid", app_key);
            dic.Add("uin", seller_nick);
            dic.Add("sellerUin", seller_nick);
            dic.Add("token", session);
            return dic;
        }
        /// <summary>
        /// Returns the same upData it received, with 上次更新数量 and 操作结果 updated in place; a null or
        /// empty upData comes back unchanged. errmsg only holds the error of the last row that
        /// reached an API call.
        /// </summary>
        public DataSet UpdateUpDownInfo(DataRow dr,DataSet upData,string runbatch, out string filepath1,out string errmsg)
        {
            Dictionary<string, string> dic = ItemInit(dr, runbatch);
            // filepath is read after ItemInit has called Set, so it reflects this shop row.
            filepath1 = filepath;
            errmsg = null;
            string itemOpType = string.Empty;
            if (upData != null && upData.Tables.Count > 0 && upData.Tables[0].Rows.Count > 0)
            {
                for (int i=0;i<upData.Tables[0].Rows.Count;i++)
                {
                    DataRow drtemp = upData.Tables[0].Rows[i];
                    string num_iid = drtemp["商品数字id"].ToString();
                    string properties = drtemp["商品属性"].ToString();
                    string num = drtemp["图片库存"].ToString();
                    string outId = drtemp["条形码"].ToString();
                    // The flag is compared as the text "False", so only that exact value blanks
                    // the barcode. UpdateSKU then omits the barcode parameters.
                    if (drtemp["是否更新条形码"].ToString() == "False")  outId = "";//是否更新条形码
                    string prevNum = drtemp["上次更新数量"].ToString();
                    //库存没有变化的不处理
                    if (drtemp["自动上下架状态"].ToString() == "默认更新" && drtemp["上次更新数量"].ToString() == num)
                    {
                        drtemp["操作结果"] = "默认更新,库存没有变化";
                        continue;
                    }
                    else
                    {
                        // The new quantity is recorded before the call and restored when the
                        // stock update fails, so it is retried next run under 默认更新.
                        drtemp["上次更新数量"] = num.ToString();
                    }
                    // Main-product and SKU rows differ only in properties. A main product passes
                    // an empty string, so UpdateSKU omits stockAttr and the count applies to the
                    // item as a whole.
                    if (drtemp["是否主产品"].ToString() == "True")
                    {
                        //主产品上架或下架
                        if (drtemp["操作类型"].ToString() == "可以上架")//可以上架
                        {
                            itemOpType = UpdateSKU(num_iid, "", num, outId, out errmsg);
                            if (string.IsNullOrEmpty(errmsg)) itemOpType = UpItem(num_iid, string.Empty, out errmsg); else drtemp["上次更新数量"] = prevNum;
                        }
                        else//下架
                        {
                            // Delisting always pushes a stock of 0 and records 0 as the last
                            // quantity, so a later 默认更新 row compares its current stock against 0.
                            drtemp["上次更新数量"] = "0";
                            itemOpType = UpdateSKU(num_iid, "", "0", outId, out errmsg);
                            if (string.IsNullOrEmpty(errmsg)) itemOpType = DownItem(num_iid, out errmsg); else drtemp["上次更新数量"] = prevNum;
                        }
                    }
                    else
                    {
                        //SKU上架或下架
                        if (drtemp["操作类型"].ToString() == "可以上架")//可以上架
                        {
                            itemOpType = UpdateSKU(num_iid, properties, num, outId, out errmsg);
                            if (string.IsNullOrEmpty(errmsg)) itemOpType = UpItem(num_iid, string.Empty, out errmsg); else drtemp["上次更新数量"] = prevNum;
                        }
                        else//下架
                        {
                            drtemp["上次更新数量"] = "0";
                            itemOpType = UpdateSKU(num_iid, properties, "0", outId, out errmsg);
                            if (string.IsNullOrEmpty(errmsg)) itemOpType = DownItem(num_iid, out errmsg); else drtemp["上次更新数量"] = prevNum;
                        }
                    }
                    // itemOpType holds the result text of whichever call ran last, such as 上架成功,
                    // or the bare platform error code when that call failed.
                    drtemp["操作结果"] = itemOpType;
                    downInfoHandler.PostMsg(this.downLoaderInfo, "", Operation, string.Format("条形码{0}类型{1}数量{2}结果{3}",
                        outId, drtemp["操作类型"].ToString(), num, itemOpType), "", "");
                }
            }
            return upData;
        }
        /// <summary>
        /// Returns a short result text and sets errMsg to empty on success. Callers treat any
        /// non-empty errMsg as failure.
        /// </summary>
        public string UpdateSKU(string num_iid,string properties,string num,string outer_id, out string errMsg)
        {
            StringBuilder result = new StringBuilder();
            errMsg = string.Empty;
            string retErrInfo = string.Empty;
            string opresult = string.Empty;
            Dictionary<string, string> dic = GetReq_parms();
            dic.Add("itemCode", num_iid);
            // Only a non-empty barcode adds modifyLocalCode, so passing "" leaves the item's local
            // code untouched.
            if (!string.IsNullOrEmpty(outer_id))
            {
                dic.Add("modifyLocalCode", "1");
                dic.Add("itemLocalCodeNew", outer_id);
            }
            if (!string.IsNullOrEmpty(properties))
            {
                dic.Add("stockAttr", properties);
            }
            dic.Add("stockCount", num);
            result.Append(JsonRestClient.RetryApi(dic, InterfaceInfo.GetUrl(InterfaceUrl.更新库存), method, retryMax, secrets,filename, filename, string.Empty,out retErrInfo));
            // RetryApi returns null or "" once its attempts are exhausted, and appending either
            // leaves the builder empty. Such replies land in the error branch, as does any reply
            // of ten characters or fewer.
            if (result.Length > 10)
            {
                string re = result.ToString();
                // Success is detected by the literal tag <errorCode>0</errorCode>. Any other reply
                // sets opresult to the error code and errMsg to the code followed by the message.
                if (!re.Contains("<errorCode>0</errorCode>"))
                {
                    opresult = DataHelper.GetNodeText(re, "errorCode");
                    errMsg = opresult + DataHelper.GetNodeText(re, "errorMessage");
                }
                else
                {
                    opresult = "库存更新成功";
                    errMsg = "";
                }
            }
            else
            {
                opresult = errMsg = "modifyItemStock接口调用错误";
            }
            return opresult;
        }
        /// <summary>
        /// Requests itemState IS_FOR_SALE through the 上下架 endpoint and applies the same reply
        /// checks as UpdateSKU.
        /// </summary>
        public string UpItem(string num_iid, string num, out string errMsg)
        {
            StringBuilder result = new StringBuilder();
            string retErrInfo = string.Empty;
            string opresult = string.Empty;
            Dictionary<string, string> dic = GetReq_parms();
            dic.Add("itemCode", num_iid);
            dic.Add("itemState", "IS_FOR_SALE");
            result.Append(JsonRestClient.RetryApi(dic, InterfaceInfo.GetUrl(InterfaceUrl.上下架), method, retryMax, secrets, filename, filename, string.Empty, out retErrInfo));
            if (result.Length > 10)
            {
                string re = result.ToString();
                if (!re.Contains("<errorCode>0</errorCode>"))
                {
                    opresult = DataHelper.GetNodeText(re, "errorCode");
                    errMsg = opresult + DataHelper.GetNodeText(re, "errorMessage");
                }
                else
                {
                    opresult = "上架成功";
                    errMsg = "";
                }
            }
            else
            {
                opresult = errMsg = "modifyItemState(上架)接口调用错误";
            }
            return opresult;
        }
        /// <summary>
        /// Same flow as UpItem, but requests itemState IS_IN_STORE instead of IS_FOR_SALE.
        /// </summary>
        public string DownItem(string num_iid,out string errMsg)
        {
            StringBuilder result = new StringBuilder();
            string retErrInfo = string.Empty;
            string opresult = string.Empty;
            Dictionary<string, string> dic = GetReq_parms();
            dic.Add("itemCode", num_iid);
            dic.Add("itemState", "IS_IN_STORE");
            result.Append(JsonRestClient.RetryApi(dic, InterfaceInfo.GetUrl(InterfaceUrl.上下架), method, retryMax, secrets, filename, filename, string.Empty, out retErrInfo));
            if (result.Length > 10)
            {
                string re = result.ToString();
                if (!re.Contains("<errorCode>0</errorCode>"))
                {
                    opresult = DataHelper.GetNodeText(re, "errorCode");
                    errMsg = opresult + DataHelper.GetNodeText(re, "errorMessage");
                }
                else
                {
                    opresult = "下架成功";
                    errMsg = "";
                }
            }
            else
            {
                opresult = errMsg = "modifyItemState(下架)接口调用错误";
            }
            return opresult;
        }
    }
}
