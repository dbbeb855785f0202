/*
 * Downloads rating records through taobao.traderates.get into a DataSet with one table. ExtFunInit
 * must run first: it calls the base-class Set and copies the secret, app key, nick and session
 * from the configuration row into fields. GetTradeRate then checks the authorization with
 * Check.CheckRight and builds the request on the dictionary ExtFunInit returned. It narrows the
 * start date by rating result and pages through the API with RetryApi, mapping each page's
 * trade_rate items into the table through _tradeRateDic. Any exception is written to rundebug.log
 * and reported through errMsg with a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Data;
using DortaRo;
using System.Web.Script.Serialization;
using DortaRo.Common;

namespace ElraTec
{
    /// <summary>
    /// 实现扩展方法基类
    /// </summary>
    public class ExtendedFun : DortaRo.ZendazoDataCheck
    {
        /// <summary>
        /// 每页最大数据获取量 150
        /// </summary>
        const int page_size = 150;
        /// <summary>
        /// 私钥
        /// </summary>
        string secrets;

        /// <summary>
        /// key
        /// </summary>
        string app_key;

        /// <summary>
        /// seller_nick
        /// </summary>
        string seller_nick;

        /// <summary>
        /// session
        /// </summary>
        string session;

        /// <summary>
        /// 初始化扩展方法所需的数据（执行前请先执行BLL Init 函数）
        /// </summary>
        /// <param name="dr">配置数据行</param>
        /// <param name="type">类型（调试跟踪信息）</param>
        /// <param name="runbatch">batch 可空</param>
        /// <returns>返回授权工具格式化数据的返回值</returns>
        public Dictionary<string, string> ExtFunInit(DataRow dr, string type, string runbatch)
        {
            // Set runs before anything else because GetTradeRate reads this.filepath,
            // this.filename and retryMax afterwards. A key missing from the dictionary leaves its
            // field null, since TryGetValue assigns null on a miss.
            Set(dr, type, runbatch);

            #region 查询授权信息
            Dictionary<string, string> dictionary = Init.InitSystemList(dr);
            dictionary.TryGetValue("secrets", out secrets);
            dictionary.TryGetValue("app_key", out app_key);
            dictionary.TryGetValue("seller_nick", out seller_nick);
            dictionary.TryGetValue("session", out session);
            #endregion
            return dictionary;
        }
        

        /// <summary>
        /// Maps the rating table's column captions to the JSON field names. It is passed to AddList
        /// with every page, and its thirteen names are the same thirteen sent in the fields
        /// parameter.
        /// </summary>
        static readonly Dictionary<string, string> _tradeRateDic = new Dictionary<string, string> 
            { 
                { "交易编号", "tid" },
                { "子订单ID", "oid" }, 
                { "评价者角色", "role" }, 
                { "评价者昵称", "nick" }, 
                { "评价结果", "result" }, 
                { "评价创建时间", "created" }, 
                { "被评价者昵称", "rated_nick" }, 
                { "商品标题", "item_title" }, 
                { "商品价格", "item_price" }, 
                { "评价内容", "content" }, 
                { "评价解释", "reply" }, 
                { "是否用于记分", "valid_score" }, 
                { "商品数字ID", "num_iid" } 
            };

        /// <summary>
        /// 获取卖家给买家的评价信息
        /// </summary>
        /// <param name="dr">配置信息</param>
        /// <param name="runbatch">循环批次</param>
        /// <param name="is_Guard">是否执行守护进程</param>
        /// <param name="result">评价结果</param>
        /// <param name="filepath1">错误日志</param>
        /// <param name="errMsg">返回的异常信息</param>
        /// <returns>返回数据集</returns>
        public DataSet GetTradeRate(DataRow dr, string runbatch,bool is_Guard, string result,out string filepath1,out string errMsg)
        {
            errMsg = "";
            filepath1 = "";

            try
            {
                #region 初始化
                // Reinitializes the shared fields on every call, so the key, secret and session
                // used below come from this dr.
                Dictionary<string, string> dictionary = ExtFunInit(dr, "同步评价", runbatch);

                StringBuilder response = new StringBuilder();

                filepath1 = this.filepath;
                DataSet ds = new DataSet();
                DataTable GetTradeRate1 = DortaRo.Common.DataSchemas.SetTradeRateDt();
                #endregion
                //检查授权信息
                Check.CheckRight(this.app_key, secrets, session, this.seller_nick, out errMsg);
                // A non-empty message from CheckRight means the key or session was rejected. The
                // caller then gets null and the message, and no rating request is made.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    return null;
                }

                if (string.IsNullOrEmpty(this.secrets) || string.IsNullOrEmpty(this.app_key))
                {
                    errMsg = "授权码填写错误";

                    return null;
                }
                #region 参数格式化
                string method = "taobao.traderates.get";
                //taobao.traderates.get 根据评价时间段获取评价数据
                string date_begin = dr["开始时间"].ToString();
                string date_end = dr["结束时间"].ToString();
                DateTime _end = DateTime.Now.AddMinutes(-2);

                DateTime _begin = DateTime.Now;

                DateTime.TryParse(date_begin, out _begin);
                DateTime.TryParse(date_end, out _end);

                // The start date is rewritten only when a result filter is given. Days is the
                // whole-day part of the span, so 47 hours counts as 1. Example: 5 days between
                // begin and end with result "bad" passes the first test (5 >= 2), so start becomes
                // end minus 30 days. With 1 day and "bad", start becomes end minus 4 days.
                // end_date is always sent as configured.
                if (!string.IsNullOrEmpty(result))
                {
                    dictionary.Add("result", result);
                    if (_end.Subtract(_begin).Days >= 2 & (result == "bad" | result == "neutral"))//差评可检索时间为30天
                    {
                        date_begin = _end.AddDays(-30).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else if (result == "bad") //差评可检索时间为4天
                    {
                        date_begin = _end.AddDays(-4).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else if (result == "neutral") //中评可检索时间为2天
                    {
                        date_begin = _end.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }

                // Dictionary.Add throws if the configuration dictionary already holds a key with
                // the same name. The catch below then returns null with the exception text.
                dictionary.Add("method", method);
                dictionary.Add("fields", "tid,oid,role,nick,result,created,rated_nick,item_title,item_price,content,reply,valid_score,num_iid");
                dictionary.Add("rate_type", "get");
                dictionary.Add("role", "buyer");
                dictionary.Add("use_has_next", "true");
                dictionary.Add("page_size", page_size.ToString());
                // This value only reserves the key, because the loop overwrites page_no before
                // every call.
                dictionary.Add("page_no", "1");
                dictionary.Add("start_date", date_begin);
                dictionary.Add("end_date", date_end);
                #endregion

                string has_next = string.Empty;
                string strResult = string.Empty;


                #region 获取数据

                // The loop stops when a reply is 10 characters or fewer, such as the empty text
                // invokeAPI returns on a failed call. It also stops when has_next is missing or
                // false. A page that fails mid-way therefore ends the download, and the rows
                // fetched so far are kept.
                for (int i = 1; true; i++)
                {
                    dictionary["page_no"] = i.ToString();
                    // The builder is reused across pages, so it is emptied before each reply is
                    // appended.
                    response.Remove(0, response.Length);
                    response.Append(TaobaoJsonRestClient.RetryApi(dictionary, "", method, retryMax, this.secrets, this.filename, null, null, out strResult));
                    if (response.Length > 10)
                        DortaRo.ZendazoDataCheck.AddList(GetTradeRate1, response.ToString(), "trade_rate", _tradeRateDic);
                    else { break; }

                    #region 是否有下一页
                    has_next = DortaRo.Common.DataHelper.GetNodeText(response.ToString(), "has_next");
                    // The comparison ignores case, so "False" also ends paging. Any value other
                    // than false keeps the loop going.
                    if (string.IsNullOrEmpty(has_next) || has_next.ToLower() == "false")
                        break;
                    #endregion
                }
                #endregion

                ds.Tables.Add(GetTradeRate1);
                return ds;
            }
            catch (Exception ex)
            {

                errMsg = ex.ToString();

                DortaRo.Common.Log.WriteLogs("", "", "", ex.ToString() + "\r\nSource:\r\n" + ex.Source + "\r\nStackTrace:\r\n" + ex.StackTrace + "\r\nInnerException :\r\n" + ex.InnerException + "\r\nTargetSite:\r\n" + ex.TargetSite, System.Windows.Forms.Application.StartupPath + @"\rundebug.log", false);

                return null;
            }

        }
    }
}
