/*
 * Wraps three server-side commands used by the delivery loop: reading pending orders, reading
 * guard-mode orders and writing one delivery log entry. Each method first clears err, parm and
 * updata, inherited from DataConnectionServerDAL, so parameters from an earlier call don't remain
 * in the shared collection. OPDelivery reuses one instance across cycles. Each method then fills
 * named parameters and returns the DataSet from MIDETOR_SYS_ExeWTSelectSQLOut for its named
 * command.
 */
namespace bririTra.DAL
{
    using DortaRo;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    internal class ClientDelivery : DataConnectionServerDAL
    {
        /// <summary>
        /// 获取发货订单信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetDeliveryTrade(string operateName, string dbname, string shopid)
        {
            this.err = null;
            this.parm.Clear();
            this.updata = null;
            this.parm.Add("操作员", operateName);
            // A "." is appended to the database name. OPDelivery passes the main account value,
            // whose last character it cut off.
            this.parm.Add("dbname", dbname + ".");
            this.parm.Add("shoptype", shopid);
            // Sends a top value of 1000 and the system version along with the shop code.
            this.parm.Add("top", "1000");
            this.parm.Add("version", SysInfo.Version);
            return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_09");
        }

        /// <summary>
        /// 获取发货订单信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetDeliveryGuardTrade(string operateName, string dbname, string platform, string shopid)
        {
            this.err = null;
            this.parm.Clear();
            this.updata = null;
            this.parm.Add("操作员", operateName);
            // Same "." suffix as the normal query. This query also filters by platform as well as
            // shop.
            this.parm.Add("dbname", dbname + ".");
            this.parm.Add("platform", platform);
            this.parm.Add("shopid", shopid);
            return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_10");
        }



        /// <summary>
        /// 写入发货日志
        /// </summary>
        /// <returns></returns>
        public DataSet WriteDeliveryLog(string operateName, string dbname, string platform, string shopid,
            string isGuard, string resultType, string runbatch, string KeyStr, string operation, string step, string tid,
            string company_code, string company_name, string out_sid, string systid, string requeststr, string responeStr)
        {
            this.err = null;
            this.parm.Clear();
            this.updata = null;
            // Null request or response text is replaced by an empty string before being added as a
            // parameter.
            if (requeststr == null) { requeststr = ""; }
            if (responeStr == null) { responeStr = ""; }

            this.parm.Add("操作员", operateName);
            this.parm.Add("dbname", dbname + ".");
            this.parm.Add("platform", platform);
            this.parm.Add("shopid", shopid);
            this.parm.Add("isGuard", isGuard);
            this.parm.Add("resultType", resultType);
            this.parm.Add("runbatch", runbatch);
            this.parm.Add("KeyStr", KeyStr);
            this.parm.Add("operation", operation);
            this.parm.Add("step", step);
            this.parm.Add("tid", tid);
            this.parm.Add("company_code", company_code);
            this.parm.Add("company_name", company_name);
            this.parm.Add("out_sid", out_sid);
            this.parm.Add("requeststr", requeststr);
            this.parm.Add("responeStr", responeStr);
            // The systid argument is sent under the parameter name sysid.
            this.parm.Add("sysid", systid);
            this.parm.Add("version", SysInfo.Version);
            return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_11");
        }
    }
}
