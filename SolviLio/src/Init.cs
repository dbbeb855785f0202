/*
 * Builds the request parameter sets for trades, deliveries and items from a shop row. Each method
 * starts from InitSystemList, which maps request keys to the row's key1 to key4 columns,
 * optionally adds time-range keys, and passes the mapping with the row to EdbInit.Init.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRo;
using System.Windows.Forms;

namespace SolviLio
{
    class Init : EdbInit
    {
        /// <summary>
        /// When the 同步方式 column exists, either value adds timeBegin and timeEnd from 开始时间 and 结束时间,
        /// followed by timeType UPDATE. Without the column the same time keys are added but
        /// timeType is not.
        /// </summary>
        public static Dictionary<string, string> InitTradeList(DataRow dr)
        {
            //基础信息
            Dictionary<string, string> dicList = InitSystemList();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (dr.Table.Columns.Contains("同步方式"))
            {
                if (string.IsNullOrEmpty(dr["同步方式"].ToString()) || dr["同步方式"].ToString() == "正常")
                {
                    dicList.Add("timeBegin", "开始时间");
                    dicList.Add("timeEnd", "结束时间");
                    dic = EdbInit.Init(dicList, dr);
                    EdbInit.DicAdd(dic, "timeType", "UPDATE");
                }
                else
                {
                    dicList.Add("timeBegin", "开始时间");
                    dicList.Add("timeEnd", "结束时间");
                    dic = EdbInit.Init(dicList, dr);
                    EdbInit.DicAdd(dic, "timeType", "UPDATE");
                }
            }
            else
            {
                dicList.Add("timeBegin", "开始时间");
                dicList.Add("timeEnd", "结束时间");
                dic = EdbInit.Init(dicList, dr);
            }
            return dic;
        }
        /// <summary>
        /// Delivery and item sets use only the four credential columns and no time range.
        /// </summary>
        public static Dictionary<string, string> InitDelivery(DataRow dr)
        {
            Dictionary<string, string> dicList = InitSystemList();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic = EdbInit.Init(dicList, dr);
            return dic;
        }
        public static Dictionary<string, string> InitItemList(DataRow dr)
        {
            Dictionary<string, string> dicList = InitSystemList();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic = EdbInit.Init(dicList, dr);
            return dic;
        }
        /// <summary>
        /// uin and sellerUin both map to key4, so the seller id is sent under both names.
        /// AutoUpDownFrame and Delivery read back the sckey, spid, token and uin entries.
        /// </summary>
        public static Dictionary<string, string> InitSystemList()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("spid", "key1");
            dic.Add("sckey", "key2");
            dic.Add("token", "key3");
            dic.Add("uin", "key4");
            dic.Add("sellerUin", "key4");
            return dic;
        }
        /// <summary>
        /// Overload for callers that need only the credentials; it produces the same mapping as
        /// InitDelivery.
        /// </summary>
        public static Dictionary<string, string> InitSystemList(DataRow dr)
        {
            Dictionary<string, string> dicList = InitSystemList();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic = EdbInit.Init(dicList, dr);
            return dic;
        }
    }
}
