/*
 * Drives item operations on an online shop through a per-platform plugin assembly named by the
 * shop's settings: fetching items, pushing stock quantities, delisting, listing, and comparing
 * local stock with shop items. Each operation that calls the plugin first validates the shop with
 * CheckErr, builds a request row with ItemOpInitDr, then loads a plugin type by simple name and
 * invokes its methods by reflection. The stock, delist and list operations first run ItemInit on
 * one plugin instance and then call its other methods on that same instance. They write a result
 * for each selected row into the 操作结果 column of the caller's table. ProductCheck widens a sorted
 * copy of the local table with shop-side columns and hands it to ProductCheck_Do, which classifies
 * each shop row against the local rows.
 */
using System;
using System.Data;
using System.Reflection;
using DortaRo.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using midetor.classlibrary;
using DortaRo;

namespace bririTra.BLL
{
    /// <summary>
    /// 获取向商品数据，商品一键查询，商品一键检查，沉淀下架商品入口
    /// </summary>
    class Item : DownInfoHandler
    {
        
        /// <summary>
        /// Optional state filter for GetItems; when it is empty or equals 全部, no 单据状态 value is put
        /// into the request row.
        /// </summary>
        public String Item_State = string.Empty;
        /// <summary>
        /// Loads the named type from the plugin file in the plugin directory, creates one instance
        /// with its parameterless constructor, and returns the public method with the given name.
        /// Both out values stay null when the type is not found, and the result is null when the
        /// type has no such public method.
        /// </summary>
        private MethodInfo GetDllMethod(string className, string methodName, string dllName, out Type var, out object classObj)
        {
            var = null;
            classObj = null;
            string dllPath = IOCtrl.GetDllFilePath() + dllName;
            var = GetTypeByClassName(dllPath, className);
            MethodInfo methodInfo = null;
            if (var != null)
            {
                classObj = Activator.CreateInstance(var, null);
                methodInfo = var.GetMethod(methodName);
            }
            return methodInfo;
        }

        /// <summary>
        /// Looks up a method on an already loaded type without creating an instance, so callers can
        /// invoke it on the instance the other overload created and keep whatever state earlier
        /// calls left in it.
        /// </summary>
        private MethodInfo GetDllMethod(string methodName, Type var)
        {
            MethodInfo methodInfo = null;
            if (var != null)
            {
                methodInfo = var.GetMethod(methodName);
            }
            return methodInfo;
        }


        /// <summary>
        /// Matches on Type.Name only, so the namespace is ignored and the first type in GetTypes
        /// order with that name wins. Any failure while loading or enumerating types is logged to
        /// rundebug.log beside the executable, and null is returned.
        /// </summary>
        private static Type GetTypeByClassName(string filePath, string className)
        {
            System.Type var = null;
            try
            {
                System.Reflection.Assembly dll = System.Reflection.Assembly.LoadFrom(filePath);
                foreach (Type type in dll.GetTypes())
                {
                    if (type.Name == className)
                    {
                        var = type;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", string.Format("类获取:{0}{1}{2}", filePath, className, ex.ToString()), Path.Combine(Application.StartupPath, "rundebug.log"), false);
            }
            return var;
        }


        /// <summary>
        /// Returns null when the shop can be used, otherwise the message for the first failing
        /// check.
        /// </summary>
        private String CheckErr(ShopInfo shopInfo)
        {
            String err = null;
            string dllPath = IOCtrl.GetDllFilePath() + shopInfo.DllName;
            // Checks run in order: empty Key1, empty DllName, then missing plugin file. Because an
            // empty DllName is caught before File.Exists, a path built from the directory alone is
            // never probed.
            if (String.IsNullOrEmpty(shopInfo.Key1))
                err = "授权码为空!";
            else if (String.IsNullOrEmpty(shopInfo.DllName))
                err = string.Format("[{0}]平台服务端配置错误!", shopInfo.Platform);
            else if (!File.Exists(dllPath))
                err = string.Format("[{0}]文件不存在!", dllPath);
            return err;
        }

        /// <summary>
        /// Builds the request row that each item operation sends to the plugin: account names, the
        /// six shop keys, shop code and platform, and fixed class, method, operation and sync-mode
        /// values.
        /// </summary>
        private DataRow ItemOpInitDr(ShopInfo shopInfo)
        {
            System.Data.DataRow itemDr = BaseClass.GetSysDr();
            // Drops the last character of the configured database name to form the main account
            // value; for example, a name of length 8 yields its first 7 characters.
            itemDr["主帐号"] = midetor.classlibrary.MIDETORConfig.getDBname().Substring(0, midetor.classlibrary.MIDETORConfig.getDBname().Length - 1);
            itemDr["操作帐号"] = MIDETORConfig.LoginUsr;
            itemDr["key1"] = shopInfo.Key1;
            itemDr["key2"] = shopInfo.Key2;
            itemDr["key3"] = shopInfo.Key3;
            itemDr["key4"] = shopInfo.Key4;
            itemDr["key5"] = shopInfo.Key5;
            itemDr["key6"] = shopInfo.Key6;
            // The time window covers the last six days up to now, both ends formatted with a
            // 24-hour clock; run at 14:30, the start is six days earlier at 14:30.
            itemDr["开始时间"] = DateTime.Now.AddDays(-6).ToString("yyyy-MM-dd HH:mm:ss");
            itemDr["结束时间"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            itemDr["类"] = "Trade";
            itemDr["方法"] = "GetTrade";
            itemDr["文件"] = "";
            itemDr["店铺编号"] = shopInfo.Code;
            itemDr["平台类型"] = shopInfo.Platform;
            itemDr["操作类型"] = "同步商品";
            itemDr["同步方式"] = "增量";
            return itemDr;
        }

        /// <summary>
        /// Reports a message through the inherited Progress callback, passing zero counts and null
        /// for every other argument.
        /// </summary>
        private void SetMsg(string msg)
        {
            this.Progress(null, 0, 0, msg, null, null, null, null);
        }

        /// <summary>
        /// 获取网购产品的数据
        /// </summary>
        /// <param name="shopInfo">商店实体类型</param>
        /// <returns>网店产品信息 </returns>
        public DataSet GetItems(ShopInfo shopInfo)
        {
            // On a failed check the message is reported and null is returned, so callers must
            // handle a null result.
            String err = CheckErr(shopInfo);
            if (!string.IsNullOrEmpty(err))
            {
                SetMsg(err);
                return null;
            }

            DataRow itemDr = ItemOpInitDr(shopInfo);

            Type var;
            object classObj;
            // Uses the plugin's Item type and its GetItems method on a fresh instance.
            MethodInfo methodInfo = GetDllMethod("Item", "GetItems", shopInfo.DllName, out var, out classObj);
            
            if (Item_State != "全部" && !string.IsNullOrEmpty(Item_State))
            {
                itemDr["单据状态"] = Item_State;
            }

            string msgGUID = Md5.getGUID();
            string BBBY1 = string.Empty;
            // Arguments are the request row, a new GUID, false, an empty string and the check
            // result, which is null or empty at this point.
            object[] param = new object[] { itemDr, msgGUID, false, BBBY1, err };
            DataSet data = (DataSet)methodInfo.Invoke(classObj, param);

            // Only the first table of the returned set has its columns adjusted by
            // BaseClass.UpdataDataTableCol; any other tables are returned as the plugin built
            // them.
            BaseClass.UpdataDataTableCol(data.Tables[0]);
            return data;
        }


        /// <summary>
        /// 更新网购产品的库存
        /// </summary>
        /// <param name="shopInfo">商店实体类型</param>
        /// <returns>网店产品信息 </returns>

        public DataTable UpdateStore(ShopInfo shopInfo, DataTable ds_goods)
        {
            String err = CheckErr(shopInfo);
            if (!string.IsNullOrEmpty(err))
            {
                SetMsg(err);
                return null;
            }

            DataRow itemDr = ItemOpInitDr(shopInfo);

            Type var;
            object classObj;
            // ItemInit receives the request row and a new GUID on the instance created here. The
            // UpdateSKU lookup below reuses this type, and the calls run on this same instance, so
            // ItemInit must run first.
            MethodInfo methodInfo = GetDllMethod("AutoUpDownFrame", "ItemInit", shopInfo.DllName, out var, out classObj);
            object[] param0 = new object[] { itemDr, Md5.getGUID() };
            methodInfo.Invoke(classObj, param0);

            MethodInfo UpdateSKUMethod = GetDllMethod("UpdateSKU", var);
            // Each row is read for its numeric item id, attributes, stock and barcode. Only rows
            // whose 选择 value turns into the text "True" are sent; unselected rows keep their
            // previous 操作结果.
            for (int i = 0; i < ds_goods.Rows.Count; i++)
            {
                DataRow drItem = ds_goods.Rows[i];
                string number_iid = drItem["商品数字id"].ToString();
                string attr = drItem["商品属性"].ToString();
                string num = drItem["图片库存"].ToString();
                string outer_id = drItem["条形码"].ToString();
                if (ds_goods.Rows[i]["选择"].ToString() == "True")
                {
                    // An empty stock value is rejected locally without calling the plugin.
                    if (string.IsNullOrEmpty(num))
                    {
                        ds_goods.Rows[i]["操作结果"] = "上架库存不能为空";
                    }
                    else
                    {
                        // Main products, marked "True" or "1", are updated with an empty attribute
                        // string so the whole item is targeted. Other rows pass their own
                        // attribute string so that one variant is targeted.
                        if (ds_goods.Rows[i]["是否主产品"].ToString() == "True" || ds_goods.Rows[i]["是否主产品"].ToString() == "1")
                        {
                            object[] param = new object[] { number_iid, "", num, outer_id, err };
                            // If the plugin's fifth parameter is passed by reference, Invoke
                            // copies its final value back into param[4]. The stored result is
                            // therefore the returned text followed by that value; for example, a
                            // return of "ok" and a fifth value of "" give "ok".
                            ds_goods.Rows[i]["操作结果"] = (string)UpdateSKUMethod.Invoke(classObj, param) + param[4].ToString();
                        }
                        else
                        {
                            object[] param = new object[] { number_iid, attr, num, outer_id, err };
                            ds_goods.Rows[i]["操作结果"] = (string)UpdateSKUMethod.Invoke(classObj, param) + param[4].ToString();
                        }
                    }
                }
            }
            // AcceptChanges commits the result edits, so the returned table shows no pending row
            // changes.
            ds_goods.AcceptChanges();
            return ds_goods;
        }


        /// <summary>
        /// 下架网购产品
        /// </summary>
        /// <param name="shopInfo">商店实体类型</param>
        /// <returns>网店产品信息 </returns>


        public DataTable DeListing(ShopInfo shopInfo, DataTable ds_goods)
        {
            String err = CheckErr(shopInfo);
            if (!string.IsNullOrEmpty(err))
            {
                SetMsg(err);
                return null;
            }

            DataRow itemDr = ItemOpInitDr(shopInfo);

            Type var;
            object classObj;
            // Follows the same init-then-call sequence as the stock update and also looks up
            // DownItem on the same type.
            MethodInfo methodInfo = GetDllMethod("AutoUpDownFrame", "ItemInit", shopInfo.DllName, out var, out classObj);
            object[] param0 = new object[] { itemDr, Md5.getGUID() };
            methodInfo.Invoke(classObj, param0);

            MethodInfo UpdateSKUMethod = GetDllMethod("UpdateSKU", var);
            MethodInfo DownItemMethod = GetDllMethod("DownItem", var);
            for (int i = 0; i < ds_goods.Rows.Count; i++)
            {
                // msg stays empty for unselected rows, and those rows are not written.
                string msg = "";
                DataRow drItem = ds_goods.Rows[i];
                string number_iid = drItem["商品数字id"].ToString();
                string attr = drItem["商品属性"].ToString();

                if (ds_goods.Rows[i]["选择"].ToString() == "True")
                {
                    if (ds_goods.Rows[i]["是否主产品"].ToString() == "True" || ds_goods.Rows[i]["是否主产品"].ToString() == "1")
                    {
                        // Delisting sets the stock to "0" with an empty barcode; main products
                        // again pass an empty attribute string.
                        object[] param = new object[] { number_iid, "", "0", "", err };
                        msg = (string)UpdateSKUMethod.Invoke(classObj, param) + param[4].ToString();
                        //下架订单逻辑
                        if (msg.Contains("isv.item-update-service-error:FORBIDDEN_QUANTITY_ZERO_ERROR"))
                        {
                            // When the plugin's text reports that a zero quantity is forbidden,
                            // the item is first taken down with DownItem and the zero-stock update
                            // is then retried. Only the retry's text ends up in the row result.
                            object[] param1 = new object[] { number_iid, err };
                            DownItemMethod.Invoke(classObj, param1);

                            //兼容淘宝的下架更新全部商品库存为0
                            object[] param2 = new object[] { number_iid, "", "0", "", err };
                            msg = (string)UpdateSKUMethod.Invoke(classObj, param2) + param2[4].ToString();
                        }
                    }
                    else
                    {
                        // Variant rows follow the same zero-then-fallback sequence with their own
                        // attribute string.
                        object[] param = new object[] { number_iid, attr, "0", "", err };
                        msg = (string)UpdateSKUMethod.Invoke(classObj, param) + param[4].ToString();
                        if (msg.Contains("isv.item-update-service-error:FORBIDDEN_QUANTITY_ZERO_ERROR"))
                        {
                            object[] param1 = new object[] { number_iid, err };
                            DownItemMethod.Invoke(classObj, param1);

                            //兼容淘宝的下架更新全部商品库存为0
                            object[] param2 = new object[] { number_iid, attr, "0", "", err };
                            msg = (string)UpdateSKUMethod.Invoke(classObj, param2) + param2[4].ToString();
                        }
                    }
                    ds_goods.Rows[i]["操作结果"] = msg;
                }
            }
            ds_goods.AcceptChanges();
            return ds_goods;
        }


        /// <summary>
        /// 一键上架网购产品
        /// </summary>
        /// <param name="shopInfo">商店实体类型</param>
        /// <returns>网店产品信息 </returns>


        public DataTable Listing(ShopInfo shopInfo, DataTable ds_goods)
        {
            String err = CheckErr(shopInfo);
            if (!string.IsNullOrEmpty(err))
            {
                SetMsg(err);
                return null;
            }

            DataRow itemDr = ItemOpInitDr(shopInfo);

            Type var;
            object classObj;
            MethodInfo methodInfo = GetDllMethod("AutoUpDownFrame", "ItemInit", shopInfo.DllName, out var, out classObj);
            object[] param0 = new object[] { itemDr, Md5.getGUID() };
            methodInfo.Invoke(classObj, param0);

            MethodInfo UpdateSKUMethod = GetDllMethod("UpdateSKU", var);
            MethodInfo UpItemMethod = GetDllMethod("UpItem", var);
            for (int i = 0; i < ds_goods.Rows.Count; i++)
            {
                DataRow drItem = ds_goods.Rows[i];
                string number_iid = drItem["商品数字id"].ToString();
                string num = drItem["图片库存"].ToString();
                string attr = drItem["商品属性"].ToString();

                // Any row with empty stock gets this marker even when it is not selected. Selected
                // rows with empty stock are overwritten with the more specific message below.
                if (string.IsNullOrEmpty(num))
                {
                    ds_goods.Rows[i]["操作结果"] = "error:无效的上";
                }

                if (ds_goods.Rows[i]["选择"].ToString() == "True")
                {
                    if (string.IsNullOrEmpty(num))
                    {
                        ds_goods.Rows[i]["操作结果"] = "上架库存不能为空";
                    }
                    else
                    {
                        // The zero check compares text, so only the exact string "0" is rejected
                        // here.
                        if (num == "0")
                        {
                            ds_goods.Rows[i]["操作结果"] = "上架库存不能为0";
                        }
                        else
                        {
                            string msg1 = "";
                            // Stock is first pushed with UpdateSKU: main products with an empty
                            // attribute string and variants with their own.
                            if (ds_goods.Rows[i]["是否主产品"].ToString() == "True" || ds_goods.Rows[i]["是否主产品"].ToString() == "1")
                            {
                                object[] param = new object[] { number_iid, "", num, "", err };
                                msg1 = (string)UpdateSKUMethod.Invoke(classObj, param) + param[4].ToString();
                            }
                            else
                            {
                                object[] param = new object[] { number_iid, attr, num, "", err };
                                msg1 = (string)UpdateSKUMethod.Invoke(classObj, param) + param[4].ToString();
                            }
                            // UpItem then receives the item id, the stock and the check result.
                            // The row result is its returned text followed by the third argument's
                            // value after the call.
                            object[] param1 = new object[] { number_iid, num, err };
                            ds_goods.Rows[i]["操作结果"] = (string)UpItemMethod.Invoke(classObj, param1) + param1[2].ToString();
                        }
                    }
                }
            }
            ds_goods.AcceptChanges();
            return ds_goods;
        }

        /// <summary>
        /// 一键检查的实现过程，后台自动检查本地数据库和网店获取的商品信息
        /// </summary>
        /// <param name="shopInfo">商店实体类型</param>
        /// <returns>经过对比的商品逻辑表 </returns>

        public DataTable ProductCheck(DataTable sys_good, DataTable web_good)
        {
            // Sorting through a DataView yields a new table ordered by barcode ascending and
            // leaves sys_good unchanged.
            System.Data.DataTable dt = new DataTable("goodInfo");
            DataView dv = new DataView(sys_good);
            dv.Sort = "条形码 ASC";
            dt = dv.ToTable();

            // None of the 20 added columns may already exist in sys_good, because
            // DataColumnCollection.Add throws on a duplicate name. They hold the shop-side values
            // and the results that ProductCheck_Do fills in.
            dt.Columns.Add(new DataColumn("选择", typeof(bool)));
            dt.Columns.Add(new DataColumn("网店产品名称", typeof(string)));
            dt.Columns.Add(new DataColumn("网店数量", typeof(string)));
            dt.Columns.Add(new DataColumn("网店产品状态", typeof(string)));
            dt.Columns.Add(new DataColumn("状态比较", typeof(string)));
            dt.Columns.Add(new DataColumn("操作类型", typeof(string)));
            dt.Columns.Add(new DataColumn("商品id", typeof(string)));
            dt.Columns.Add(new DataColumn("是否主产品", typeof(string)));
            dt.Columns.Add(new DataColumn("商品属性", typeof(string)));
            dt.Columns.Add(new DataColumn("子产品存在", typeof(string)));
            dt.Columns.Add(new DataColumn("操作结果", typeof(string)));
            dt.Columns.Add(new DataColumn("规格", typeof(string)));
            dt.Columns.Add(new DataColumn("check", typeof(string)));
            dt.Columns.Add(new DataColumn("上架日期", typeof(string)));
            dt.Columns.Add(new DataColumn("下架日期", typeof(string)));
            dt.Columns.Add(new DataColumn("商品数字id", typeof(string)));
            dt.Columns.Add(new DataColumn("主商家编号", typeof(string)));
            dt.Columns.Add(new DataColumn("最小下架数量", typeof(string)));
            dt.Columns.Add(new DataColumn("上架百分比", typeof(string)));
            dt.Columns.Add(new DataColumn("上次更新数量", typeof(string)));

            DataTable opGood = ProductCheck_Do(dt, web_good);

            return opGood;
        }

        /// <summary>
        /// 一键检查的实现过程，后台自动检查本地数据库和网店获取的商品信息
        /// </summary>
        /// <param name="shopInfo">商店实体类型</param>
        /// <returns>经过对比的商品逻辑表 </returns>

        public DataTable ProductCheck_Do(DataTable sys_good, DataTable web_good)
        {
            // Clone copies the widened schema without rows, so the output holds only rows built
            // from the shop table, one per shop row.
            DataTable opGood = new DataTable("OPGood");
            opGood = sys_good.Clone();
            // Counts barcode repeats across shop rows: the first occurrence is stored as 0, and
            // each later one adds 1.
            Dictionary<String, int> SKUchongfu = new Dictionary<String, int>();

            foreach (DataRow drWebItem in web_good.Rows)
            {
                DataRow dr = opGood.NewRow();
                dr["网店产品名称"] = drWebItem["品名"];
                dr["网店数量"] = drWebItem["库存数量"];
                dr["网店产品状态"] = drWebItem["产品所属"];
                dr["商品id"] = drWebItem["商品id"];
                dr["是否主产品"] = drWebItem["是否主产品"];
                dr["商品属性"] = drWebItem["商品属性"];
                dr["子产品存在"] = drWebItem["子产品存在"];
                dr["规格"] = drWebItem["规格"];
                dr["上架日期"] = drWebItem["上架日期"];
                dr["下架日期"] = drWebItem["下架日期"];
                dr["商品数字id"] = drWebItem["商品数字id"];
                dr["主商家编号"] = drWebItem["主商家编码"];
                dr["条形码"] = drWebItem["条形码"];
                string webCode = drWebItem["条形码"].ToString();
                // int.Parse throws on an empty or non-integer value, so every shop row must carry
                // a whole-number 库存数量.
                int webNum = int.Parse(drWebItem["库存数量"].ToString());
                string webIsState = drWebItem["产品所属"].ToString();

                bool isExit = false;

                // Scans all local rows for each shop row. The first local row whose barcode
                // matches, ignoring case, supplies the name, category and stock.
                foreach (DataRow drSysItem in sys_good.Rows)
                {
                    // Local stock is parsed before the barcode test, so every local row scanned,
                    // matching or not, needs a whole-number 图片库存.
                    int sysNum = int.Parse(drSysItem["图片库存"].ToString());
                    string sysCode = drSysItem["条形码"].ToString();
                    if (webCode.ToLower() == sysCode.ToLower())
                    {

                        dr["品名"] = drSysItem["品名"];
                        dr["产品分类"] = drSysItem["产品分类"];
                        dr["图片库存"] = drSysItem["图片库存"];

                        //检查网店上架产品是否符合权限该上去
                        if (webIsState == "出售中")
                        {
                            // For items on sale, local stock below 1 with shop stock of 0 or less
                            // delists only rows whose 是否主产品 is "是" and marks the others as needing
                            // no action. Local stock below 1 with shop stock above 0 delists.
                            // Otherwise a differing positive local stock, for example local 5 and
                            // shop 3, asks for a quantity update. Equal stocks, such as both 4,
                            // leave both result columns unset.
                            if (sysNum < 1 && webNum <= 0)
                            {
                                //多规格的单品售完不能下
                                if (!string.IsNullOrEmpty(drWebItem["是否主产品"].ToString()) && drWebItem["是否主产品"].ToString() == "是")
                                {
                                    dr["状态比较"] = "已经售完,尚未下架";
                                    dr["操作类型"] = "下架";
                                }
                                else
                                {
                                    dr["状态比较"] = "多规格产品，单品售完！无需操作。";
                                    dr["操作类型"] = "无需操作";
                                }

                            }
                            else if (sysNum < 1 && webNum > 0)
                            {
                                dr["状态比较"] = "已经出售完！尚未下架";
                                dr["操作类型"] = "下架";
                            }
                            else if (sysNum != webNum && sysNum > 0)
                            {
                                dr["状态比较"] = "数量可更新";
                                dr["操作类型"] = "更新数量";
                            }

                        }
                        else
                        {
                            // An item not on sale with positive local stock is proposed for
                            // listing; with local stock below 1, both columns stay unset.
                            if (sysNum > 0)
                            {
                                dr["状态比较"] = "已经下架！尚未出售完";
                                dr["操作类型"] = "上架---上架之前会更新网店数量！";
                            }
                        }
                        isExit = true;
                        break;
                    }
                }
                // Unmatched shop rows get this status whatever their shop state.
                if (!isExit)
                {
                    dr["状态比较"] = "网店在售，无记入软件";
                    dr["操作类型"] = "无提示";
                }

                // 检查条形码是否重复项
                if (SKUchongfu.ContainsKey(webCode))
                {
                    // This duplicate test is case-sensitive, unlike the lookup above. For example,
                    // three rows with the same code leave the first unmarked, prefix the second
                    // and third, and end with a count of 2. If no status was set, the prefix
                    // stands alone, because DBNull turns into an empty string.
                    SKUchongfu[webCode] = SKUchongfu[webCode] + 1;
                    dr["状态比较"] = "[条形码重复]" + dr["状态比较"];
                }
                else
                {
                    SKUchongfu.Add(webCode, 0);
                }
                opGood.Rows.Add(dr);
            }
            return opGood;
        }

    }

}
