/*
 * Runs a named query against a remote data service and returns the result as a DataSet. Inside a
 * web request, it first asks a central service for the server address of the session's main
 * account. It caches that address in session under ServerIP and sends the query to that server
 * with the parameter string built by GetParam. Outside a web request, it sets static codes and
 * keys on the service class and calls it directly. When updata holds tables, it sends that data
 * through MIDETOR_SYS_ExeWTSelectSQLOut instead. Errors go to the public err field, and outside a
 * web request they are also copied to the static netError.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;
using TALVENO.Helper;

namespace TALVENO.Server.DAL
{
    public class DataConnectionServerDAL
    {
        /// <summary>
        /// Replaced on each use: one instance for the address lookup, then another for the chosen
        /// server.
        /// </summary>
        private zendazo.Server.WFPWS_DataSource webdatasource = null;
        public DataSet updata;  //为了拟订单而专门在服务器端进行处理的数据，里面存放的是要插入的数据
        #region 获取参数
        //获取参数
        private string GetParam()
        {
            // Each entry becomes a quoted pair after a [##] marker, so parm {"a":"1"} gives
            // "[##]'a','1'".
            string strParam = "";
            foreach (string key in parm.Keys)
            {
                strParam = strParam + "[##]'" + key + "',";
                strParam = strParam + "'" + parm[key] + "'";
            }
            // The account pairs are added only inside a web request with a non-empty MainAccount.
            // For account x they append "[##]'agt_trad.','x.'[##]'dbname','x.'".
            if (HttpContext.Current != null)
            {
                if (HttpContext.Current.Session["MainAccount"] != null && HttpContext.Current.Session["MainAccount"].ToString() != "")
                {
                    string account = HttpContext.Current.Session["MainAccount"].ToString();
                    strParam += "[##]'agt_trad.',";
                    strParam = strParam + "'" + account + ".'";
                    strParam += "[##]'dbname',";
                    strParam = strParam + "'" + account + ".'";
                }
            }
            return strParam;
        }
        #endregion

        public DataSet WTSelectDataSet(string Objname)
        {
            DataSet ds = new DataSet();

            try
            {
                if (HttpContext.Current != null)
                {
                    string mainaccount = HttpContext.Current.Request.QueryString["username"];
                    // The session account gets a default here, so the lookup below always has an
                    // account to send.
                    if (HttpContext.Current.Session["MainAccount"] == null)
                    {
                        HttpContext.Current.Session["MainAccount"] = "agt_Trad";
                    }
                    // The query-string username replaces the session account only when it equals
                    // the authenticated user's name exactly, by ordinal comparison.
                    if (mainaccount != null && mainaccount != ""
                        && HttpContext.Current.User != null && HttpContext.Current.User.Identity != null
                        && HttpContext.Current.User.Identity.IsAuthenticated
                        && string.Equals(HttpContext.Current.User.Identity.Name, mainaccount, StringComparison.Ordinal))
                    {
                        if (mainaccount != HttpContext.Current.Session["MainAccount"].ToString())
                        {
                            HttpContext.Current.Session["MainAccount"] = mainaccount;
                            // Clearing ServerIP forces the address lookup below to run again for
                            // the new account.
                            HttpContext.Current.Session["ServerIP"] = "";
                        }
                    }
                    /*            
                     *  登入session和主机ip端地址是独立的
                     *  
                     */
                    if (HttpContext.Current.Session["MainAccount"] != null)
                    {
                        // The lookup runs only while no address is cached, so later calls in the
                        // same session reuse ServerIP.
                        if (HttpContext.Current.Session["ServerIP"] == null || HttpContext.Current.Session["ServerIP"].ToString() == "")
                        {
                            webdatasource = new zendazo.Server.WFPWS_DataSource("http://datacenter.example", 0);
                            string account = HttpContext.Current.Session["MainAccount"].ToString();
                            //根据登入名得到主机ip的地址            
                            ds = webdatasource.MIDETOR_SYS_ExeWTSelectSQL("WT_SYS_UserServadd", 0, "", account, out err);
                            if (ds.Tables.Count >= 2 && string.IsNullOrEmpty(ds.Tables[1].Rows[0][0].ToString()))
                            {
                                ds.Tables[1].Rows[0][0] = "127.0.0.1";
                            }
                            // Any error, or a reply with fewer than two tables, ends the call with
                            // null and a fixed message in err.
                            if (string.IsNullOrEmpty(err) && ds != null && ds.Tables.Count >= 2 && !string.IsNullOrEmpty(ds.Tables[1].Rows[0][0].ToString()))
                            {
                                HttpContext.Current.Session["ServerIP"] = ds.Tables[1].Rows[0][0].ToString();
                            }
                            else
                            {
                                err = "edb服务器出现故障！";
                                return null;
                            }
                        }
                        //转到主机ip的地址的数据库
                        if (HttpContext.Current.Session["ServerIP"] != null && HttpContext.Current.Session["ServerIP"].ToString() != "")
                        {

                            // The account reaches this server only inside the parameter string,
                            // because the user name argument is empty.
                            webdatasource = new zendazo.Server.WFPWS_DataSource(HttpContext.Current.Session["ServerIP"].ToString(), 0);
                            ds = webdatasource.MIDETOR_SYS_ExeWTSelectSQL(Objname, 0, GetParam(), "", out err);
                        }
                        else
                        {
                            // An error already set is kept rather than overwritten.
                            if (string.IsNullOrEmpty(err))
                            {
                                err = "无此主机！";
                            }
                        }
                    }
                    else
                    {
                        err = "无主机账号";
                    }

                }
                else
                {
                    if (updata == null || updata.Tables.Count == 0)
                    {
                        // These values are static on the service class, so they are set again
                        // before each direct call.
                        midetor.Server.WFPWS_DataSource.encryptcode1 = MIDETORPublic.encryptMeg.Encrypt("<SERVER_CODE_1>", "<ENCRYPT_KEY>");
                        midetor.Server.WFPWS_DataSource.encryptcode2 = MIDETORPublic.encryptMeg.Encrypt("<SERVER_CODE_2>", "<ENCRYPT_KEY>");
                        midetor.Server.WFPWS_DataSource.EncKey1 = "<ENC_KEY_1>";
                        midetor.Server.WFPWS_DataSource.EncKey2 = "<ENC_KEY_2>";
                        midetor.Server.WFPWS_DataSource.EncKey3 = "<ENC_KEY_3>";
                        ds = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL(Objname, 0, GetParam(), ZendazoPublic.loginuser, out err);                  
                    }
                    else
                    {
                        ds = MIDETOR_SYS_ExeWTSelectSQLOut(Objname);
                    }
                    // Copies the error into the shared static netError, where other code reading
                    // the service class can see it.
                    if (!string.IsNullOrEmpty(err))
                    {
                        midetor.Server.WFPWS_DataSource.netError = err;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only netError is set here; err keeps its earlier value, and ds is returned as it
                // stood when the exception was thrown.
                midetor.Server.WFPWS_DataSource.netError = ex.Message;
            }





            return ds;
        }

        //外部调用 走webservices
        public DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname)
        {

            // Sets the same codes and keys as WTSelectDataSet, so this method also works when
            // called on its own.
            midetor.Server.WFPWS_DataSource.encryptcode1 = MIDETORPublic.encryptMeg.Encrypt("<SERVER_CODE_1>", "<ENCRYPT_KEY>");
            midetor.Server.WFPWS_DataSource.encryptcode2 = MIDETORPublic.encryptMeg.Encrypt("<SERVER_CODE_2>", "<ENCRYPT_KEY>");
            midetor.Server.WFPWS_DataSource.EncKey1 = "<ENC_KEY_1>";
            midetor.Server.WFPWS_DataSource.EncKey2 = "<ENC_KEY_2>";
            midetor.Server.WFPWS_DataSource.EncKey3 = "<ENC_KEY_3>";

            return midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQLOut(Objname, 0, GetParam(), ZendazoPublic.loginuser, updata, out err);
        }

        /// <summary>
        /// GetParam reads these entries on every call, and they stay in place between calls until
        /// changed.
        /// </summary>
        protected Dictionary<string, string> parm = new Dictionary<string, string>();
        /// <summary>
        /// Each service call overwrites this through its out argument; the other paths set it
        /// directly.
        /// </summary>
        public string err = "";
    }
}
