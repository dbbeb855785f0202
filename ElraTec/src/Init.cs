/*
 * Builds the request parameter dictionary for each marketplace operation from a shop row. Each
 * builder starts from InitSystemList, which maps API parameter names to the shop row columns that
 * hold the credentials. It then adds its own parameter-to-column pairs and passes the map and the
 * row to EdbInit.Init to get the request dictionary. Fixed entries such as method and fields are
 * added afterwards through DicAdd.
 */
using System.Collections.Generic;
using System.Data;
using DortaRo;
using System.Web;
using DortaRo.Common;

namespace ElraTec
{
    public class Init : EdbInit
    {
        #region 获取表单参数区域        

        #region 系统参数======根据需求来修改

        /// <summary>
        /// Picks the trade list API from the optional 同步方式 column. A missing column, an empty cell
        /// or 正常 uses taobao.trades.sold.get with a creation-time range; any other value uses
        /// taobao.trades.sold.increment.get with a modification-time range.
        /// </summary>
        public static Dictionary<string, string> InitTradeList(DataRow dr)
        {           
            Dictionary<string, string> dic = InitSystemList();
            Dictionary<string, string> re = new Dictionary<string, string>();        

                // buyer_nick is mapped before the branch, so every variant hands it to
                // EdbInit.Init.
                dic.Add("buyer_nick", "买家id");
                if (dr.Table.Columns.Contains("同步方式"))
                {
                    if (string.IsNullOrEmpty(dr["同步方式"].ToString()) || dr["同步方式"].ToString()=="正常")
                    {
                        dic.Add("start_created", "开始时间");
                        dic.Add("end_created", "结束时间");
                        re = EdbInit.Init(dic, dr);
                        EdbInit.DicAdd(re, "method", "taobao.trades.sold.get");
                    }
                    else
                    {
                        dic.Add("start_modified", "开始时间");
                        dic.Add("end_modified", "结束时间");
                        re = EdbInit.Init(dic, dr);
                        EdbInit.DicAdd(re, "method", "taobao.trades.sold.increment.get");
                    }
                }
                else
                {
                    dic.Add("start_created", "开始时间");
                    dic.Add("end_created", "结束时间");
                    re = EdbInit.Init(dic, dr);
                    EdbInit.DicAdd(re, "method", "taobao.trades.sold.get");
                }               
                // Limits the response to order id, buyer, status, type and receiver address and
                // contact fields.
                EdbInit.DicAdd(re, "fields", "tid,buyer_nick,status,type,receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone");
            
                // A non-empty 买家id switches back to taobao.trades.sold.get even in increment mode;
                // the old method is removed first so the new value can be added. The time-range
                // keys chosen above stay as they were.
                if (dr.Table.Columns.Contains("买家id"))
                {
                    if (!string.IsNullOrEmpty(dr["买家id"].ToString()))
                    {
                        re.Remove("method");
                        EdbInit.DicAdd(re, "method", "taobao.trades.sold.get");
                        EdbInit.DicAdd(re, "buyer_nick", dr["买家id"].ToString());
                    }
                }
            return re;
        }
        /// <summary>
        /// Only the credential parameters are loaded here; Delivery sets method, fields and the
        /// send parameters itself.
        /// </summary>
        public static Dictionary<string, string> InitDeliveryList(DataRow dr)
        {          
            Dictionary<string, string> dic = InitSystemList();
            Dictionary<string, string> re = new Dictionary<string, string>();           
            re = EdbInit.Init(dic, dr); 
            return re;
        }

        /// <summary>
        /// Keys are API parameter names and values are the shop row columns that hold them. A new
        /// dictionary is built on every call, so a caller that adds its own pairs does not change
        /// the map other callers get.
        /// </summary>
        public static Dictionary<string, string> InitSystemList()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("app_key", "key1");
            dic.Add("secrets", "key2");
            dic.Add("seller_nick", "key4");
            dic.Add("session", "key3");
            return dic;

        }

        /// <summary>
        /// Resolves just the credential parameters against the given row.
        /// </summary>
        public static Dictionary<string, string> InitSystemList(DataRow dr)
        {

            Dictionary<string, string> dic = InitSystemList();
            Dictionary<string, string> re = new Dictionary<string, string>();            
            re = EdbInit.Init(dic, dr);          

            return re;
        }
        #endregion

        /// <summary>
        /// 商品比较特殊，每个商品创建一条类，所以需要单独提出来
        /// </summary>
        public static Dictionary<string, string> InitItemList(DataRow dr)
        {
            // Item overwrites method and fields before each request, so these entries serve as
            // defaults only.
            Dictionary<string, string> dic = InitSystemList();
            Dictionary<string, string> re = new Dictionary<string, string>(); 
            re = EdbInit.Init(dic, dr);
            EdbInit.DicAdd(re, "method", "taobao.items.get");
            EdbInit.DicAdd(re,"fields", "skus,num_iid,title,nick,pic_url,cid,price,type,delist_time,post_fee,score,volume");
            return re;
        }

        public static Dictionary<string, string> InitUpDownList(DataRow dr)
        {
            Dictionary<string, string> dic = InitSystemList();
            Dictionary<string, string> re = new Dictionary<string, string>(); 
            re = EdbInit.Init(dic, dr);
            EdbInit.DicAdd(re, "method", "taobao.items.get");

            return re;
        }
        ///<summary>
        ///获取退货单信息
        ///shopid:店铺编号,startTime:开始时间,endTime:结束时间
        ///</summary>
        public static Dictionary<string, string> InitRefundList(DataRow dr)
        {
            // Builds only parameter pairs and sets no method; the shop id and the time range come
            // from the 店铺编号, 开始时间 and 结束时间 columns.
            Dictionary<string, string> dic = InitSystemList();
            Dictionary<string, string> re = new Dictionary<string, string>();            
            dic.Add("shopid", "店铺编号");
            dic.Add("startTime", "开始时间");
            dic.Add("endTime", "结束时间");           
            re = EdbInit.Init(dic, dr);
            return re;
        }


        public static Dictionary<string, string> InitAmountList(DataRow dr)
        {
            Dictionary<string, string> dic = InitSystemList();
            Dictionary<string, string> re = new Dictionary<string, string>();
            dic.Add("shopid", "店铺编号");
            dic.Add("startTime", "开始时间");
            dic.Add("endTime", "结束时间");
            // Adds the order status filter, read from the shop row's 单据状态 column.
            dic.Add("orderStatus", "单据状态");
            re = EdbInit.Init(dic, dr);
            return re;
        }
        #endregion
    }
}
