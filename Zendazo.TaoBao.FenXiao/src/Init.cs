/*
 * Turns a store task row into request parameters for the distribution APIs. Every call gets the
 * same three credential keys. The order query also gets its created-time range, a time type chosen
 * from the row's sync mode, and its method name. Delivery and system requests carry only the
 * credential set.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

using DortaRo;
using DortaRo.Common;
namespace Zendazo.TaoBao.FenXiao
{
    public class Init : ZendazoInit
    {
        /// <summary>
        /// Builds order-query parameters. Each pair maps a request key to the task row column it is
        /// read from by ZendazoInit.Init.
        /// </summary>
        public static Dictionary<string, string> InitTradeList(DataRow dr)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                  { "app_key", "key1" },
                 { "secrets", "key2" },
                 { "session", "key3" },
                 { "start_created", "开始时间" },          
                 { "end_created", "结束时间" },            
              
            };
            Dictionary<string, string> dic2 = ZendazoInit.Init(dic, dr);
            // time_type is added only when the row has a 同步方式 column. An empty value or 正常 selects
            // trade_time_type, and any other value selects update_time_type.
            if (dr.Table.Columns.Contains("同步方式"))
            {
                if (string.IsNullOrEmpty(dr["同步方式"].ToString()) || dr["同步方式"].ToString() == "正常")
                {
                    dic2.Add("time_type", "trade_time_type");
                }
                else
                {
                    dic2.Add("time_type", "update_time_type");
                }
            }
            ZendazoInit.DicAdd(dic2, "method", "taobao.fenxiao.orders.get");
            return dic2;
        }

        public static Dictionary<string, string> InitDeliveryList(DataRow dr)
        {
            // Delivery requests use exactly the credential set built by InitSystemList, with
            // nothing added.
            Dictionary<string, string> dic = InitSystemList(dr);
            return dic;
        }

        public static Dictionary<string, string> InitSystemList(DataRow dr)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            { 
                 { "app_key", "key1" },
                 { "secrets", "key2" },
                 { "session", "key3" },
            };
            return ZendazoInit.Init(dic, dr);
        }
    }
}
