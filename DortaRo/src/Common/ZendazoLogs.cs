/*
 * Sends rows from a table-operation log table to a log store and writes text progress lines around
 * the send. Insert305logs turns each row of the given table into a row of a DataSet made by
 * SkusUp.createData, then sends the set with ELogHandle.ECPISkusupAddLog and returns that call's
 * result. WriteErrlogs appends one tab-separated line on entry, on an exception and on exit.
 * GetAccount is separate and picks an account from a SQL parameter or from the caller's user name.
 */
using System.Data;
using System.IO;
using ElogsCBase;
using ElogsCBase.Util;
using MIDETORPublic;
using MIDETORPublic.BytesQuery;
using MIDETORClient;



namespace DortaRo.Common
{
    public class ZendazoLogs
    {
        /// <summary>
        ///表操作日志  305接口
        /// </summary>
        public static string Insert305logs(string account, DataTable dtLog, string shopID)
        {
            string ret = string.Empty;

            WriteErrlogs(account + "_305Logs进入", ret);

            try
            {

                // The time is read once, before the loop, so every row in one batch carries the
                // same timestamp.
                System.DateTime Now = System.DateTime.Now;
                
                
                //开启debug模式
                ELogSystem.IsDebug = true;
                DataSet ds = SkusUp.createData();
                foreach (DataRow dr in dtLog.Rows)
                {
                    // Empty text in the minimum quantity and image stock columns becomes 0 before
                    // conversion; non-numeric text throws, and the catch below means nothing is
                    // sent.
                    SkusUp.addlogTodsrow(ds, dr["条形码"].ToString(), dr["主商家编号"].ToString(),
                         dr["商品id"].ToString(), dr["商品数字id"].ToString(),
                         dr["商品属性"].ToString(),
                         dr["网店产品名称"].ToString(), dr["规格"].ToString(), dr["是否主产品"].ToString(),
                         dr["子产品存在"].ToString(), dr["状态比较"].ToString(),
                         dr["操作类型"].ToString(), dr["是否启用上下架"].ToString(),
                         System.Convert.ToInt32(dr["最小下架数量"].ToString() == "" ? "0" : dr["最小下架数量"].ToString()), dr["上架百分比"].ToString(),
                         System.Convert.ToInt32(dr["图片库存"].ToString() == "" ? "0" : dr["图片库存"].ToString()), dr["网店产品状态"].ToString(), dr["操作结果"].ToString(), 
                         Now, shopID, dr["配送渠道"].ToString(),
                         dr["商品发货准备时间"].ToString(), dr["上次商品发货准备时间"].ToString(), "", "", "", "SdkServer");
                }
                
                // Nothing is sent until every row has been added, so an empty table still produces
                // one call with no rows.
                ret = ELogHandle.ECPISkusupAddLog(account, ds);
            }
            catch (System.Exception ex)
            {
                // On failure ret is still empty, so the caller receives an empty string.
                WriteErrlogs(account + "_305Logs异常", ret + ex.Message+ex.StackTrace+ex.Source);
            }

            WriteErrlogs(account + "_305Logs结束", ret);
            return ret;
        }


        public string GetAccount(ExeSQLSEArgs args, string param)
        {
            // Uses the account parsed from the SQL parameter, falling back to the user name when
            // none is found.
            string acconut = DataCtrl.ParseSql("#AGT_TRAD.#", param).Replace("#AGT_TRAD.#", "").Replace(".", "");
            if (string.IsNullOrEmpty(acconut))
            {
                acconut = args.EUserName;
            }

            return acconut;
        }

        public static void WriteErrlogs(string modename, string Text)
        {
            // Log files go under a runlogs folder in the application's base directory.
            string logpath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "runlogs\\写入305logs数据");
            // Uses 12-hour "hh", so morning and afternoon entries share the same times; 2 MB is
            // passed as the size limit.
            RunLog.WriteText(logpath, string.Format("{0}\t{1}\t{2}", System.DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss:fff"), modename, Text), 1024 * 1024 * 2);

        }
    }
}
