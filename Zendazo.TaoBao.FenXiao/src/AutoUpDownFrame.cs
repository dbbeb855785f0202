/*
 * Pushes stock quantities and on-sale or off-sale status for distribution products to the Taobao
 * fenxiao REST API, one data row at a time, and writes each outcome back into the same rows.
 * ItemInit loads the secrets, app_key and session fields from the task row, and GetReq_parms
 * copies them into a new parameter map for each call, so ItemInit must run before any API wrapper.
 * UpdateUpDownInfo walks the product table, chooses product-level or SKU-level calls, and rolls
 * back the recorded quantity when a call reports an error. Every wrapper parses the reply the same
 * way: an error_response yields sub_code and sub_msg, or else code and msg; any other reply yields
 * a fixed success text.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using System.Collections.Generic;

using DortaRo;
using DortaRo.Common;

namespace Zendazo.TaoBao.FenXiao
{
    /// <summary>
    /// 自动上下架工具
    /// </summary>
    public class AutoUpDownFrame : ZendazoDataCheck, IAutoUpDownFrame
    {
        Init init = new Init();
        DataSchemas datas = new DataSchemas();
        /// <summary>
        /// Credentials shared by every API call on this instance. They stay null until ItemInit
        /// runs and are replaced on each later ItemInit.
        /// </summary>
        string secrets = null;
        string app_key = null;
        string session = null;
        TaobaoJsonRestClient client = new TaobaoJsonRestClient();
        public Dictionary<string, string> ItemInit(DataRow dr, string runbatch)
        {
            this.Set(dr, "上下架", runbatch);

            // TryGetValue sets a field to null when its key is absent, so a task row without
            // credentials leaves the calls running with null values instead of failing here.
            Dictionary<string, string> dic = Init.InitSystemList(dr);
            dic.TryGetValue("secrets", out secrets);
            dic.TryGetValue("app_key", out app_key);
            dic.TryGetValue("session", out session);
            return dic;
        }

        /// <summary>
        /// Each call returns a fresh map containing the credentials. Callers add method, pid and
        /// other keys with Add, and that would throw if the map were shared and reused.
        /// </summary>
        public Dictionary<string, string> GetReq_parms()
        {
            // The values are read when this runs, so a map built before ItemInit carries nulls.
            Dictionary<string, string> ht2 = new Dictionary<string, string>  
             { 
                 {"secrets",secrets},
                 {"app_key",app_key},
                 {"session",session},
             };

            return ht2;
        }

        /// <summary>
        /// 修改淘宝分销商品信息
        /// </summary>
        /// <param name="dr">当前任务行</param>
        /// <param name="upData">产品信息数据库集合，从数据库取得</param>
        /// <param name="runbatch">运行批次</param>
        /// <param name="filepath1">日志文件全路径</param>
        /// <param name="errmsg">错误信息</param>
        public DataSet UpdateUpDownInfo(DataRow dr, DataSet upData, string runbatch, out string filepath1, out string errmsg)
        {
            // Runs first so the wrappers called in the loop see this task row's credentials.
            ItemInit(dr, runbatch);

            filepath1 = filepath;
            errmsg = null;
            string responeXml = string.Empty;
            // A null dataset, a dataset with no tables or an empty first table is returned as it
            // came in, with errmsg null and nothing logged.
            if (upData != null && upData.Tables.Count > 0 && upData.Tables[0].Rows.Count > 0)
            {
                // One try covers the whole loop. An exception on any row stops the remaining rows,
                // is logged rather than rethrown, and leaves the changes already made to earlier
                // rows in place.
                try
                {
                    for (int i = 0; i < upData.Tables[0].Rows.Count; i++)
                    {
                        DataRow row = upData.Tables[0].Rows[i];
                        // A missing column throws here and ends the loop through the catch below.
                        // A DBNull value reads as an empty string.
                        string num_iid = row["商品数字id"].ToString();
                        string property = row["商品属性"].ToString();
                        string num = row["图片库存"].ToString();
                        string outer_id = row["条形码"].ToString();
                        // When barcode updating is off, an empty outer_id makes the update calls
                        // leave the barcode parameter out entirely.
                        if (row["是否更新条形码"].ToString().ToUpper() == "FALSE")
                            outer_id = "";



                        // In 默认更新 mode, a row whose stock equals the last pushed quantity is
                        // skipped with no API call.
                        if (row["自动上下架状态"].ToString() == "默认更新" && row["上次更新数量"].ToString() == num)
                        {
                            // Skipped rows are neither logged nor posted as messages.
                            row["操作结果"] = "默认更新,库存没有变化";
                            continue;
                        }

                        // The new quantity is recorded before the calls are made; the previous one
                        // is restored below if a call fails, so the next run pushes it again.
                        string lastnum = row["上次更新数量"].ToString();
                        row["上次更新数量"] = num.ToString();

                        // Only the exact text "True" selects the product-level update path. Any
                        // other value is handled as a SKU.
                        if (row["是否主产品"].ToString() == "True")
                        {
                            // Any 操作类型 other than the exact text 可以上架 takes the off-sale branch.
                            if (row["操作类型"].ToString() == "可以上架")
                            {
                                // Stock is updated first, then the item is put on sale. responeXml
                                // keeps only the UpItem result, so an error from the stock update
                                // is not written to 操作结果.
                                responeXml = UpdateSKU(num_iid, "", num, outer_id, out errmsg);
                                // Rolls back only the recorded quantity. The item is still put on
                                // sale next, even when the stock update failed.
                                if (!string.IsNullOrEmpty(errmsg)) { row["上次更新数量"] = lastnum; }
                                // errmsg is overwritten here, so the rollback check after the
                                // branches sees only the UpItem error.
                                responeXml = UpItem(num_iid, num, out errmsg);
                            }
                            else
                            {
                                // Taking an item off sale records 0 as the last pushed quantity.
                                row["上次更新数量"] = "0";

                                // The first attempt sends an empty property, so UpdateSKU leaves
                                // sku_properties out of the request.
                                responeXml = UpdateSKU(num_iid, "", "0", outer_id, out errmsg);

                                // The platform can refuse to set quantity 0 on an item that is on
                                // sale. In that case the item is taken off sale first, and then
                                // the zero quantity is sent again. This retry passes property as
                                // sku_properties, which the first attempt did not.
                                if (!string.IsNullOrEmpty(errmsg) && responeXml == "isv.item-update-service-error:FORBIDDEN_QUANTITY_ZERO_ERROR")
                                {
                                    // 操作结果 will show the DownItem result, because the retry's
                                    // return value is discarded. Its errmsg still decides whether
                                    // lastnum is restored.
                                    responeXml = DownItem(num_iid, out errmsg);

                                    UpdateSKU(num_iid, property, "0", outer_id, out errmsg);
                                }

                            }
                        }
                        else
                        {
                            if (row["操作类型"].ToString() == "可以上架")
                            {
                                // UpdateSku_Zi always sends properties, even when it is empty,
                                // because it adds that key without a check.
                                responeXml = UpdateSku_Zi(num_iid, property, num, outer_id, out errmsg);
                                if (!string.IsNullOrEmpty(errmsg)) { row["上次更新数量"] = lastnum; }
                                responeXml = UpItem(num_iid, num, out errmsg);
                            }
                            else
                            {
                                row["上次更新数量"] = "0";

                                // lastnum is restored on error, so a failed take-off leaves the
                                // earlier quantity rather than 0.
                                responeXml = UpdateSku_Zi(num_iid, property, "0", outer_id, out errmsg);

                                if (!string.IsNullOrEmpty(errmsg) && responeXml == "isv.item-update-service-error:FORBIDDEN_QUANTITY_ZERO_ERROR")
                                {
                                    responeXml = DownItem(num_iid, out errmsg);

                                    UpdateSku_Zi(num_iid, property, "0", outer_id, out errmsg);
                                }
                            }
                        }
                        // 操作结果 holds only the last call's result text, either the success text or
                        // an error code.
                        if (!string.IsNullOrEmpty(errmsg)) { row["上次更新数量"] = lastnum; }
                        row["操作结果"] = responeXml;
                        // The log entry has fixed text and no row data; the row details go only to
                        // the message below.
                        Log.WriteLogs("淘宝分销", "淘宝分销上下架", "淘宝分销上下架", "淘宝分销上下架", filepath1, true);
                        // The message text joins the row's values. For example, outer_id 6901,
                        // 操作类型 可以上架, num 5 and the result 上架成功 give 条形码6901类型可以上架数量5结果上架成功. When
                        // barcode updating is off, outer_id is empty and the text starts 条形码类型.
                        downInfoHandler.PostMsg(downLoaderInfo, "", this.Operation,
                            string.Format("条形码{0}类型{1}数量{2}结果{3}", outer_id, row["操作类型"].ToString(), num, responeXml), responeXml, responeXml);
                    }

                }
                catch (Exception ex)
                {
                    // errmsg is not set from the exception; it keeps whatever the last completed
                    // call left in it.
                    Log.WriteLogs("淘宝分销上下架错误", "", "淘宝分销上下架", ex.Message, filepath1, false);
                }
            }
            // The same instance the caller passed in, with 操作结果 and 上次更新数量 changed in place.
            return upData;

        }

        #region 淘宝分销接口相关的
        /// <summary>
        /// 修改库存
        /// </summary>
        /// <param name="num_iid"></param>
        /// <param name="properties"></param>
        /// <param name="quantity"></param>
        /// <param name="outer_id"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public string UpdateSKU(string num_iid, string properties, string quantity, string outer_id, out string errMsg)
        {
            // Holds the result code or success text that callers compare against, e.g. the
            // FORBIDDEN_QUANTITY_ZERO_ERROR check in UpdateUpDownInfo.
            string result = string.Empty;
            errMsg = string.Empty;
            StringBuilder sb1 = new StringBuilder();

            // A fresh map for each call, so the Add calls below cannot collide with keys from an
            // earlier call.
            Dictionary<string, string> dic = GetReq_parms();
            string responeXml = string.Empty;
            string method = "taobao.fenxiao.product.update";

            dic.Add("quantity", quantity);
            if (!string.IsNullOrEmpty(properties))
            {
                // Sent only when non-empty, so the product-level update can run with or without a
                // SKU property.
                dic.Add("sku_properties", properties);
            }
            dic.Add("method", method);
            // This endpoint identifies the product by pid; the SKU endpoint uses product_id.
            dic.Add("pid", num_iid);
            if (!string.IsNullOrEmpty(outer_id))
                dic.Add("outer_id", outer_id);
            // Only the returned string is parsed; the responeXml out value is not read afterwards.
            sb1.Append(TaobaoJsonRestClient.RetryApi(dic, "", method, retryMax, secrets, filename, null, null, out responeXml));

            // A reply of ten characters or fewer, an empty one included, counts as a failed call
            // rather than a success.
            if (sb1.Length > 10)//有返回数据，开始对相应的数据进行更新
            {
                string responestr = sb1.ToString();
                // A plain substring test on the raw reply text decides between error and success,
                // not a parsed field.
                if (responestr.Contains("error_response"))
                {
                    // sub_code is preferred because it carries the specific cause; code and msg
                    // are the fallback for errors without one.
                    if (responestr.Contains("sub_code"))
                    {
                        result = DataHelper.GetNodeText(responestr, "sub_code");
                        errMsg = DataHelper.GetNodeText(responestr, "sub_msg");
                    }
                    else
                    {
                        result = DataHelper.GetNodeText(responestr, "code");
                        errMsg = DataHelper.GetNodeText(responestr, "msg");
                    }
                }
                else
                {
                    result = "更新成功";
                }
            }
            else
            {
                // Both get the same text, so errMsg is non-empty and UpdateUpDownInfo restores the
                // previous quantity.
                result = errMsg = method + "(更新)接口调用错误";
            }

            return result;
        }

        /// <summary>
        /// 上架商品
        /// </summary>
        /// <param name="num_iid"></param>
        /// <param name="num"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public string UpItem(string num_iid, string num, out string errMsg)
        {
            string result = string.Empty;
            errMsg = string.Empty;
            StringBuilder sb1 = new StringBuilder();

            Dictionary<string, string> dic = GetReq_parms();
            string responeXml = string.Empty;
            string method = "taobao.fenxiao.product.update";

            // Same endpoint as UpdateSKU, but this request carries only status and no quantity.
            dic.Add("method", method);
            dic.Add("pid", num_iid);
            // The value up puts the product on sale; DownItem sends down to the same method.
            dic.Add("status", "up");

            sb1.Append(TaobaoJsonRestClient.RetryApi(dic, "", method, retryMax, secrets, filename, null, null, out responeXml));

            if (sb1.Length > 10)//有返回数据，开始对相应的数据进行更新
            {
                string responestr = sb1.ToString();
                if (responestr.Contains("error_response"))
                {
                    if (responestr.Contains("sub_code"))
                    {
                        result = DataHelper.GetNodeText(responestr, "sub_code");
                        errMsg = DataHelper.GetNodeText(responestr, "sub_msg");
                    }
                    else
                    {
                        result = DataHelper.GetNodeText(responestr, "code");
                        errMsg = DataHelper.GetNodeText(responestr, "msg");
                    }
                }
                else
                {
                    // Success text written to 操作结果 for an item put on sale.
                    result = "上架成功";

                }
            }
            else
            {
                // The text names the action (上架) so a failed on-sale call can be told apart from a
                // failed update in 操作结果.
                result = errMsg = method + "(上架)接口调用错误";
            }

            return result;
        }

        /// <summary>
        /// 下架商品
        /// </summary>
        /// <param name="num_iid"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public string DownItem(string num_iid, out string errMsg)
        {
            string result = string.Empty;
            errMsg = string.Empty;
            StringBuilder sb1 = new StringBuilder();

            Dictionary<string, string> dic = GetReq_parms();
            string responeXml = string.Empty;
            string method = "taobao.fenxiao.product.update";

            dic.Add("method", method);
            dic.Add("pid", num_iid);
            // The value down takes the product off sale, which lets a later zero-quantity update
            // go through in UpdateUpDownInfo.
            dic.Add("status", "down");

            sb1.Append(TaobaoJsonRestClient.RetryApi(dic, "", method, retryMax, secrets, filename, null, null, out responeXml));

            if (sb1.Length > 10)//有返回数据，开始对相应的数据进行更新
            {
                string responestr = sb1.ToString();
                if (responestr.Contains("error_response"))
                {
                    if (responestr.Contains("sub_code"))
                    {
                        result = DataHelper.GetNodeText(responestr, "sub_code");
                        errMsg = DataHelper.GetNodeText(responestr, "sub_msg");
                    }
                    else
                    {
                        result = DataHelper.GetNodeText(responestr, "code");
                        errMsg = DataHelper.GetNodeText(responestr, "msg");
                    }
                }
                else
                {
                    result = "下架成功";
                }
            }
            else
            {
                // As in UpdateSKU, result and errMsg carry the same text, so the caller treats a
                // short reply as an error.
                result = errMsg = method + "(下架)接口调用错误";
            }

            return result;
        }

        /// <summary>
        /// 修改子产品
        /// </summary>
        /// <param name="num_iid"></param>
        /// <param name="properties"></param>
        /// <param name="quantity"></param>
        /// <param name="outer_id"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public string UpdateSku_Zi(string num_iid, string properties, string quantity, string outer_id, out string errMsg)
        {
            errMsg = string.Empty;

            string result = string.Empty;
            StringBuilder sb1 = new StringBuilder();


            Dictionary<string, string> dic = GetReq_parms();
            string responeXml = string.Empty;
            // The SKU-level endpoint, used for rows whose 是否主产品 is not True.
            string method = "taobao.fenxiao.product.sku.update";

            dic.Add("quantity", quantity);
            // Unlike UpdateSKU, the key is properties and it is added even when empty.
            dic.Add("properties", properties);
            dic.Add("method", method);
            dic.Add("product_id", num_iid);
            if (!string.IsNullOrEmpty(outer_id))
                dic.Add("sku_number", outer_id);



            sb1.Append(TaobaoJsonRestClient.RetryApi(dic, "", method, retryMax, secrets, filename, null, null, out responeXml));

            if (sb1.Length > 10)//有返回数据，开始对相应的数据进行更新
            {
                string responestr = sb1.ToString();
                if (responestr.Contains("error_response"))
                {
                    if (responestr.Contains("sub_code"))
                    {
                        result = DataHelper.GetNodeText(responestr, "sub_code");
                        errMsg = DataHelper.GetNodeText(responestr, "sub_msg");
                    }
                    else
                    {
                        result = DataHelper.GetNodeText(responestr, "code");
                        errMsg = DataHelper.GetNodeText(responestr, "msg");
                    }
                }
                else
                {
                    result = "更新成功";
                }
            }
            else
            {
                // The same failure rule as UpdateSKU: errMsg is set, so the caller restores the
                // previous quantity.
                result = errMsg = method + "(更新)接口调用错误";
            }

            return result;
        }



        /// <summary>
        /// 获取子产品
        /// </summary>
        /// <param name="num_iid"></param>
        /// <param name="properties"></param>
        /// <param name="quantity"></param>
        /// <param name="outer_id"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public string getSku_zi(string num_iid, string properties, string quantity, string outer_id, out string errMsg)
        {
            string result = string.Empty;
            errMsg = string.Empty;
            StringBuilder sb1 = new StringBuilder();

            Dictionary<string, string> dic = GetReq_parms();
            string responeXml = string.Empty;
            // A read call. Only product_id and the credentials are sent with it.
            string method = "taobao.fenxiao.product.skus.get";
            dic.Add("method", method);
            dic.Add("product_id", num_iid);
            sb1.Append(TaobaoJsonRestClient.RetryApi(dic, "", method, retryMax, secrets, filename, null, null, out responeXml));

            // Unlike the other wrappers, a short reply leaves both result and errMsg empty.
            if (sb1.Length > 10)//有返回数据
            {
                string responestr = sb1.ToString();
                if (responestr.Contains("error_response"))
                {
                    if (responestr.Contains("sub_code"))
                    {
                        result = DataHelper.GetNodeText(responestr, "sub_code");
                        errMsg = DataHelper.GetNodeText(responestr, "sub_msg");
                    }
                    else
                    {
                        result = DataHelper.GetNodeText(responestr, "code");
                        errMsg = DataHelper.GetNodeText(responestr, "msg");
                    }
                }
                else
                {
                    // The response body is discarded on success, so callers learn only whether the
                    // call succeeded, not the SKU data.
                    result = "更新成功";
                }
            }

            return result;
        }
        #endregion
    }

}
