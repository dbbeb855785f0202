/*
 * Fetches order data for a shop from its platform plugin assembly. GetTradeClient validates the
 * shop settings; on the first problem it reports the message through SetMsg and returns null.
 * Otherwise it fills a request row with the account, the shop keys, a six-day window and fixed
 * class, method and operation values. It then loads the plugin's Trade type by simple name,
 * creates an instance, calls that type's GetTradeClient by reflection, and adjusts the columns of
 * the first returned table.
 */
using System;
using System.IO;
using System.Data;
using System.Reflection;
using DortaRo.Common;
using System.Windows.Forms;
using midetor.classlibrary;
using DortaRo;

namespace bririTra.BLL
{
    class Trade : DownInfoHandler
    {
        /// <summary>
        /// 获取交易数据
        /// </summary>
        /// <param name="shopInfo">商店实体类型</param>
        /// <param name="tid">订单编号</param>
        /// <param name="seller_nick">卖家昵称</param>
        /// <returns></returns>
        public DataSet GetTradeClient(ShopInfo shopInfo, string runbatch, string tid, string seller_nick)
        {
            string dllPath = IOCtrl.GetDllFilePath() + shopInfo.DllName;

            string err = null;
            // Checks run in order and stop at the first failure: empty Key1, empty DllName,
            // missing plugin file, empty shop name, and, for one platform value that is queried
            // only by order number, an empty order number.
            if (String.IsNullOrEmpty(shopInfo.Key1))
                err = "授权码为空!退出同步订单操作";
            else if (String.IsNullOrEmpty(shopInfo.DllName))
                err = string.Format("[{0}]平台服务端配置错误!退出当前操作", shopInfo.Platform);
            else if (!File.Exists(dllPath))
                err = string.Format("[{0}]文件不存在!退出当前操作", dllPath);
            else if (String.IsNullOrEmpty(shopInfo.Name))
                err = "店铺读取错误";
            else if (shopInfo.Platform == "拍拍" && string.IsNullOrEmpty(tid))
                err = "拍拍店铺只支持按订单编号查询!";

            if (!string.IsNullOrEmpty(err))
            {
                SetMsg(err);
                return null;
            }
            DataRow itemDr = BaseClass.GetSysDr();
            // The main account is the configured database name without its last character.
            itemDr["主帐号"] = midetor.classlibrary.MIDETORConfig.getDBname().Substring(0, midetor.classlibrary.MIDETORConfig.getDBname().Length - 1);
            itemDr["操作帐号"] = MIDETORConfig.Login_Usr;
            itemDr["key1"] = shopInfo.Key1;
            itemDr["key2"] = shopInfo.Key2;
            itemDr["key3"] = shopInfo.Key3;
            itemDr["key4"] = shopInfo.Key4;
            itemDr["key5"] = shopInfo.Key5;
            itemDr["key6"] = shopInfo.Key6;
            // The window runs from six days ago to now, formatted with a 24-hour clock.
            itemDr["开始时间"] = DateTime.Now.AddDays(-6).ToString("yyyy-MM-dd HH:mm:ss");
            itemDr["结束时间"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            itemDr["类"] = "Trade";
            itemDr["方法"] = "GetTrade";
            itemDr["文件"] = "";
            itemDr["店铺编号"] = shopInfo.Code;
            itemDr["平台类型"] = shopInfo.Platform;
            itemDr["操作类型"] = "同步商品";
            itemDr["同步方式"] = "增量";

            Type var = GetTypeByClassName(dllPath, "Trade");
            MethodInfo methodInfo = null;
            Object obj = null;
            if (var != null)
            {
                obj = Activator.CreateInstance(var, null);
                methodInfo = var.GetMethod("GetTradeClient");
            }
            // Arguments are the request row, the run batch, an empty string, the order number and
            // the seller nick, in that order.
            object[] param = new object[] { itemDr, runbatch, "", tid, seller_nick };
            DataSet data = (DataSet)methodInfo.Invoke(obj, param);

            BaseClass.UpdataDataTableCol(data.Tables[0]);
            return data;
        }

        /// <summary>
        /// Matches the simple type name only and returns the first hit. Failures while loading or
        /// enumerating types are logged to rundebug.log beside the executable and yield null.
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
        /// Reports the message through the inherited Progress callback, with zero counts and null
        /// for every other argument.
        /// </summary>
        private void SetMsg(string msg)
        {
            this.Progress(null, 0, 0, msg, null, null, null, null);
        }
    }
}
