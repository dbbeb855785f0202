/*
 * Wraps calls to named remote work tables. Each write method clears the shared parm dictionary and
 * updata, adds its parameters, points updata at the DataSet to upload, and passes a work-table
 * name to MIDETOR_SYS_ExeWTSelectSQLOut. That method sets static encryption settings, calls
 * MIDETOR_SYS_BytesSQL over the current LinkType and, unless err comes back as exactly "", flips
 * LinkType and retries once. BytesSQL uploads updata, sends parm as a ParaList, logs the call and
 * parses the reply, returning null when parsing fails. Since parm, updata, err and LinkType live
 * on the instance and every call rewrites them, one instance serves one call at a time.
 */
using System; 
using System.Collections.Generic; 
using MIDETORPublic.BytesQuery; 
using System.Data ; 
using MIDETORPublic;

namespace DortaRo
{
    /// <summary>
    /// Internal class (no access modifier), so only code in the same assembly can use it.
    /// </summary>
    class VMBaseMIDETOR
    {
        /// <summary>
        /// Name/value pairs sent with the next call; every caller clears it first, so pairs never
        /// carry over from one work table to another. Keys are case-sensitive, so "shopid" and
        /// "ShopId" are two separate entries.
        /// </summary>
        protected Dictionary<string,string> parm = new Dictionary<string,string>();
        /// <summary>
        /// DataSet uploaded by the next BytesSQL call; null means no payload is sent.
        /// </summary>
        public DataSet updata;
        /// <summary>
        /// Error text filled by the last remote call through an out or ref argument.
        /// </summary>
        public string err="";
        /// <summary>
        /// Connection mode passed to setServerUrl: 1 is logged as Remoting and any other value as
        /// WebService. It flips after a failed attempt and keeps the new value for later calls.
        /// </summary>
        private int LinkType = 1;
        //构造、获取参数等方法
        #region DLL构造、获取参数等方法

        public VMBaseMIDETOR()
        {}

        /// <summary>
        /// Flattens parm into one string, each pair as [##]'key','value'; for {a:1, b:2} this gives
        /// "[##]'a','1'[##]'b','2'". Only the two-argument MIDETOR_SYS_ExeWTInsertSQL uses this
        /// form.
        /// </summary>
        private string GetParam()
        {
            string param = "";
            foreach (string p in parm.Keys)
            {
                param = param + "[##]'" + p + "',";
                param = param + "'" + parm[p] + "'";
            }
            return param;
        }

        /// <summary>
        /// Same pairs as a ParaList object, which MIDETOR_SYS_BytesSQL sends.
        /// </summary>
        private ParaList GetParamList()
        {
            ParaList pl = new ParaList();
            foreach (string p in parm.Keys)
                pl.AddParameter(p, parm[p]);
            return pl;
        }

        #endregion

        /// <summary>
        /// 访问工作表，上传数据，返回结果
        /// </summary>
        /// <param name="Objname">工作表名</param>
        /// <param name="dbname">主帐号基础库</param>
        /// <param name="webUrl">数据服务器url</param>
        /// <returns>DataSet</returns>
        public DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname,string dbname,string webUrl = null)
        {
            // These are static members of WFPWS_DataSource, set again before every call, so they
            // apply to every other user of that type as well.
            midetor.Server.WFPWS_DataSource.encryptcode1 = encryptMeg.Encrypt("<ENCRYPT_CODE>", "<ENCRYPT_KEY>");
            midetor.Server.WFPWS_DataSource.encryptcode2 = encryptMeg.Encrypt("<ENCRYPT_CODE_2>", "<ENCRYPT_KEY>");
            midetor.Server.WFPWS_DataSource.EncKey1 = "<ENC_KEY_SERVER>";
            midetor.Server.WFPWS_DataSource.EncKey2 = "<ENC_KEY_PARM>";
            midetor.Server.WFPWS_DataSource.EncKey3 = "<ENC_KEY_NAME>";

            DataSet ds = MIDETOR_SYS_BytesSQL(Objname, dbname, LinkType, out err, webUrl);
            // The retry runs unless err is exactly the empty string, and a null err also triggers
            // it. For example, with LinkType 1 and err "timeout", LinkType becomes 0 and the call
            // is repeated. The second result is returned whatever it holds, and LinkType stays 0
            // for the next call.
            if (err == null || err != "")
            {                
                LinkType = LinkType == 1 ? 0 : 1;
                ds = MIDETOR_SYS_BytesSQL(Objname, dbname, LinkType, out err, webUrl);
            }

            return ds;
        }
        //新版访问本地数据服务器
        public DataSet MIDETOR_SYS_BytesSQL(string Objname, string dbname, int LinkType,out string err, string webUrl = null)
        {
            // A new data object is made for each call, and its URL and link mode are set before
            // anything is sent.
            midetor.Server.WFPWS_DataObject dobj = new midetor.Server.WFPWS_DataObject();
            dobj.setServerUrl( webUrl, LinkType);

            //开始上传
            byte[] data;
            // updata is turned into bytes only when present; otherwise null goes out as the
            // payload.
            if (updata != null)
                data = BytesQuery.QueryDataSet(3, updata);
            else
                data = null;

            byte[] rtData = dobj.MIDETOR_SYS_BytesSQL(MIDETORPublic.RunSqlType.rs,Objname, data, 0, GetParamList(), dbname, out err);

            using (DataSetParse dp = new DataSetParse())
            {
                // The log line is written for every call before parsing, recording the connection
                // mode and "成功" or "失败" depending only on whether rtData is null.
                string conntype = (LinkType.ToString() == "1" ? "Remoting调用" : "WebService调用");
                string result = (rtData == null ? "失败" : "成功");
                Common.Log.WriteLogs("VM调用工作表",
                   "服务器地址:"+webUrl+ "主账号:" + dbname + "工作表名称:" + Objname + "调用类型:" + conntype,  "MIDETOR_SYS_BytesSQL",
                   err+result,
                   System.Windows.Forms.Application.StartupPath + "\\VM_调用工作表记录日志.log", false);
                // If parsing fails, null is returned and err holds the parse error, so callers of
                // the write methods must handle a null DataSet.
                if (!dp.Parse(rtData, true, ref err))
                {
                    return null;
                }

                return dp.DataSet;
            };
        }


        #region VM处理自动发货相关
        
        /// <summary>
        /// 写淘宝日志
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="messagemail">邮件内容</param>
        /// <param name="mailto">邮箱</param>
        /// <param name="errmsge">错误输出</param>
        /// <returns></returns>
        public DataSet MIDETOR_SYS_ExeWTInsertSQL(string title,string messagemail,string mailto,
                                               out string errmsge, string webUrl = null)
        {
            // Unlike the work-table writers, this overload fixes the link mode at 1, does not
            // retry, and uses neither parm nor updata. Its error goes to errmsge, not to the err
            // field.
            midetor.Server.WFPWS_DataObject dobj = new midetor.Server.WFPWS_DataObject();
            dobj.setServerUrl(webUrl, 1);


            midetor.Server.WFPWS_DataSource.encryptcode1 = encryptMeg.Encrypt("<ENCRYPT_CODE>", "<ENCRYPT_KEY>");
            midetor.Server.WFPWS_DataSource.encryptcode2 = encryptMeg.Encrypt("<ENCRYPT_CODE_2>", "<ENCRYPT_KEY>");
            midetor.Server.WFPWS_DataSource.EncKey1 = "<ENC_KEY_SERVER>";
            midetor.Server.WFPWS_DataSource.EncKey2 = "<ENC_KEY_PARM>";
            midetor.Server.WFPWS_DataSource.EncKey3 = "<ENC_KEY_NAME>";

            MIDETORPublic.BytesQuery.ParaList ps = new MIDETORPublic.BytesQuery.ParaList();
            ps.AddParameter("Title", title);
            ps.AddParameter("MessageMail", messagemail);
            ps.AddParameter("MailTo", mailto);

            // Runs work table WT_USR_T2018_72 as a query, passing Title, MessageMail and MailTo
            // and an empty database name.
            var ds = dobj.MIDETOR_SYS_ExeWTSQL(RunSqlType.rs, WorkType.Query, "WT_USR_T2018_72", 0, ps, "",out errmsge);
          
            return ds;
        }

        #endregion



        /// <summary>
        /// 添加平台交易信息
        /// </summary>
        /// <param name="upds">更新数据集</param>
        /// <param name="PlatForm">平台类型</param>
        /// <param name="ShopId">店铺编号</param>
        /// <param name="runbattch">批次号</param>
        public DataSet TradeWrite(DataSet upds, string PlatForm, string ShopId, string runbattch, string dbname,string webUrl)
        {
            // Resets err, parm and updata before filling them, so nothing is left over from the
            // previous call.
            err = null;
            parm.Clear();
            updata = null;

            parm.Add("PlatForm", PlatForm);
            parm.Add("Dbname", dbname);
            // The account is sent twice, under Dbname and WFPUSER. Key names and casing differ
            // between methods and are sent exactly as written.
            parm.Add("WFPUSER", dbname); 
            parm.Add("ShopId", ShopId);
            parm.Add("runbattch", runbattch);
            //多点
            parm.Add("version", SysInfo.Version);
            
            updata = upds;

            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_02", dbname, webUrl);
        }


        /// <summary>
        /// 生成面单的时候写入交易表
        /// </summary>
        /// <param name="upds"></param>
        /// <param name="PlatForm"></param>
        /// <param name="ShopId"></param>
        /// <param name="dbname"></param>
        /// <returns></returns>
        public DataSet CreateTradeWrite(DataSet upds, string PlatForm, string ShopId, string runbattch,string dbname, string webUrl)
        {
            // Same reset-then-fill pattern as TradeWrite, but without the version entry, and it
            // targets WT_USR_T2018_30.
            err = null;
            parm.Clear();
            updata = null;

            parm.Add("Dbname", dbname);
            parm.Add("Wfpuser", dbname);
            parm.Add("PlatForm", PlatForm);
            parm.Add("ShopId", ShopId);
            parm.Add("runbattch", runbattch);

            updata = upds;

            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_30", dbname, webUrl);
        }


        #region ModifyTradeWrite 修改交易信息

        /// <summary>
        /// 修改交易信息
        /// </summary>
        /// <param name="upds">更新数据集</param>
        /// <param name="PlatForm">平台类型</param>
        /// <param name="ShopId">店铺编号</param>
        /// <param name="runbattch">批次号</param>
        public DataSet ModifyTradeWrite(DataSet upds, string PlatForm, string ShopId, string runbattch,string dbname, string webUrl)
        {
            err = null;
            parm.Clear();
            updata = null;
            // The database name goes with a trailing dot, so "abc" is sent as "abc."; the plain
            // name is still used for routing in the call below.
            parm.Add("dbname", dbname + ".");
            
            parm.Add("Wfpuser", dbname);
            parm.Add("shopid", ShopId);
            parm.Add("shoptype", PlatForm);
            updata = upds;

            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_39",dbname,webUrl);
        }

        #endregion


        #region DetailedTradeWrite 修改交易信息

        /// <summary>
        /// 修改交易信息
        /// </summary>
        /// <param name="upds">更新数据集</param>
        /// <param name="PlatForm">平台类型</param>
        /// <param name="ShopId">店铺编号</param>
        /// <param name="runbattch">批次号</param>
        public DataSet DetailedTradeWrite(DataSet upds, string PlatForm, string ShopId, string runbattch, string dbname, string webUrl)
        {
            err = null;
            parm.Clear();
            updata = null;
            // Same keys as TradeWrite apart from the casing of Wfpuser, including SysInfo.Version,
            // sent to WT_USR_T2018_42.
            parm.Add("PlatForm", PlatForm);
            parm.Add("Dbname", dbname);
            parm.Add("Wfpuser", dbname);
            parm.Add("ShopId", ShopId);
            parm.Add("runbattch", runbattch);
            //多点
            parm.Add("version", SysInfo.Version);   

            updata = upds;
            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_42",dbname, webUrl);
        }

        #endregion


        #region TradeReleaseWrite 修改交易信息

        /// <summary>
        /// 修改交易信息
        /// </summary>
        /// <param name="upds">更新数据集</param>
        /// <param name="PlatForm">平台类型</param>
        /// <param name="ShopId">店铺编号</param>
        public DataSet TradeReleaseWrite(DataSet upds, string PlatForm, string ShopId, string dbname, string webUrl)
        {
            err = null;
            parm.Clear();
            updata = null;
            parm.Add("dbname", dbname);
            parm.Add("wfpuser", dbname);
            parm.Add("shopid", ShopId);
            // Because the dictionary is case-sensitive, shopid and ShopId are two keys and both
            // are sent with the same shop id; adding an identical key twice would throw.
            parm.Add("ShopId", ShopId);
            parm.Add("shoptype", PlatForm);
            updata = upds;
            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_43",dbname, webUrl);
        }

        #endregion

        /// <summary>
        /// 访问工作表
        /// </summary>
        /// <param name="Objname">工作表名</param>
        /// <param name="dbname">主帐号基础库</param>
        /// <returns></returns>
        public DataSet MIDETOR_SYS_ExeWTInsertSQL(string Objname, string dbname = null)
        {
            midetor.Server.WFPWS_DataSource.encryptcode1 = encryptMeg.Encrypt("<ENCRYPT_CODE>", "<ENCRYPT_KEY>");
            midetor.Server.WFPWS_DataSource.encryptcode2 = encryptMeg.Encrypt("<ENCRYPT_CODE_2>", "<ENCRYPT_KEY>");
            midetor.Server.WFPWS_DataSource.EncKey1 = "<ENC_KEY_SERVER>";
            midetor.Server.WFPWS_DataSource.EncKey2 = "<ENC_KEY_PARM>";
            midetor.Server.WFPWS_DataSource.EncKey3 = "<ENC_KEY_NAME>";

            // Goes through the static WFPWS_DataSource with the flattened GetParam string, with no
            // retry; the error lands in the err field.
            return midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTInsertSQL(Objname, 0, GetParam(), dbname, out err);
        }


        /// <summary>
        /// 新增货品信息
        /// </summary>
        /// <param name="ds">更新数据集</param>
        /// <returns></returns>
        public DataSet GoodsWrite(DataSet ds, string dbname,string PlatForm, string ShopId,string webUrl)
        {
            //货品资料中增加old和ID_Num两列
            UpdataDataTableCol(ds.Tables[0]);
            
            // The old and ID_Num columns are added to the first table before it is uploaded as
            // updata, so ds must hold at least one table. err is not reset here, but the call
            // below overwrites it.
            parm.Clear();
            updata = null;
            string tmpUser = dbname;
            parm.Add("wfpuser", dbname);
            tmpUser = dbname + ".";
            parm.Add("dbname", tmpUser);
            parm.Add("shopid", ShopId);
            parm.Add("platform", PlatForm);

            updata = ds;

            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_50", dbname, webUrl);
        }

        /// <summary>
        /// 创建ID标识列
        /// </summary>
        /// <param name="dt"></param>
        public void UpdataDataTableCol(DataTable dt)
        {
            // A null table is ignored.
            if (dt == null)
                return;

            // A column is added only if no column with that name exists yet; an existing one keeps
            // its own type, and the values below are written into it.
            DataColumn dc = new DataColumn("old", Type.GetType("System.Int32"));
            if (!dt.Columns.Contains("old"))
            {
                dt.Columns.Add(dc);
            }

            dc = new DataColumn("ID_Num", Type.GetType("System.Int32"));
            if (!dt.Columns.Contains("ID_Num"))
            {
                dt.Columns.Add(dc);
            }

            // Every row gets old = 0 and a 1-based ID_Num by position, so a three-row table gets
            // 1, 2 and 3. Running it again gives the same numbers.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["old"] = 0;
                dt.Rows[i]["ID_Num"] = i + 1;
            }

        }

        /// <summary>
        /// 新增货品时 自动记录日志
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="dbname"></param>
        /// <param name="PlatForm"></param>
        /// <param name="ShopId"></param>
        /// <param name="webUrl"></param>
        /// <returns></returns>
        public DataSet AutoUpdateLog(DataSet ds, string dbname, string PlatForm, string ShopId, string webUrl)
        {
            // AcceptChanges marks every row Unchanged and drops rows marked Deleted before ds is
            // uploaded.
            ds.AcceptChanges();
            parm.Clear();
            updata = null;

            string tmpUser = dbname;
            tmpUser = tmpUser + ".";
            parm.Add("wfpuser", dbname);
            parm.Add("dbname", tmpUser);
            parm.Add("shopid", ShopId);
            parm.Add("platform", PlatForm);
            updata = ds;
            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_53", dbname, webUrl);
        }

		/// <summary>
        /// 订单退回计时器 发起请求
        /// </summary>
        /// <param name="webUrl"></param>
        /// <returns></returns>
        public DataSet refundTradeWrite(DataSet ds, string dbname, string Wfpuser, string PlatForm, string ShopId, string version, string webUrl)
        {
            // Unlike the other writers, Wfpuser and version come from the arguments rather than
            // from dbname and SysInfo.Version.
            parm.Clear();
            updata = null;
            parm.Add("PlatForm", PlatForm);
            parm.Add("Dbname", dbname);
            parm.Add("Wfpuser", Wfpuser);
            parm.Add("ShopId", ShopId);
            parm.Add("version", version);
            updata = ds;
            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_54", dbname, webUrl);
        }

        /// <summary>
        /// 操作日志
        /// </summary>
        /// <param name="rm"></param>
        /// <param name="runtype"></param>
        /// <param name="webUrl"></param>
        /// <returns></returns>
        public DataSet ExecLogWrite(Common.RunMsg rm, string runtype,string webUrl)
        {
            // Long messages are cut to their first 500 characters in the caller's RunMsg itself,
            // so a 620-character ExcuteMsg stays at 500 after this call.
            if (null != rm.ExcuteMsg)
            {
                if (rm.ExcuteMsg.Length > 500)
                {
                    rm.ExcuteMsg = rm.ExcuteMsg.Substring(0, 500);
                }
            }
            if (null != rm.ExcuteRunMsg)
            {
                if (rm.ExcuteRunMsg.Length > 500)
                {
                    rm.ExcuteRunMsg = rm.ExcuteRunMsg.Substring(0, 500);
                }
            }
            parm.Clear();
            updata = null;

             
            // rm.Dr must have the columns 主帐号, 平台类型 and 店铺编号; the same 主帐号 value also picks the
            // target database below.
            parm.Add("dbname", rm.Dr["主帐号"].ToString());
            parm.Add("platform", rm.Dr["平台类型"].ToString());
            parm.Add("shopid", rm.Dr["店铺编号"].ToString());
            parm.Add("starttime", rm.StartTime);//vm开始时间
            parm.Add("endtime", rm.EndTime);
            parm.Add("excutestarttime", rm.ExcuteStartTime);//loop开始时间
            parm.Add("excuteendtime", rm.ExcuteEndTime);
            parm.Add("success", rm.Success);
            parm.Add("excuterunmsg", rm.ExcuteRunMsg);
            parm.Add("excutemsg", rm.ExcuteMsg);
            parm.Add("runmodel",rm.RunModel);
            // A null fileNameList sends two empty names; otherwise the list needs at least two
            // entries. runtype is then sent with a "[VM]" prefix, so "loop" becomes "[VM]loop".
            parm.Add("file1", rm.fileNameList == null?"": rm.fileNameList[0]);
            parm.Add("file2",rm.fileNameList == null?"": rm.fileNameList[1]);
            parm.Add("runbatch",rm.runbatch);
            //多点 注明请求来源
            parm.Add("runtype", "[VM]"+runtype);
           
            // updata stays null, so this call sends only parameters and no DataSet.
            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_55", rm.Dr["主帐号"].ToString(), webUrl);
        }

        /// <summary>
        /// 【付款账号写入】工作表
        /// </summary>
        /// <returns></returns>
        public DataSet PayAccountWrite(DataSet ds, string dbname,string wfpuser,string platform, string shopid, string webUrl)
        {
            // Same pattern as GoodsWrite without the extra columns: the account goes as wfpuser,
            // and again with a trailing dot as dbname.
            parm.Clear();
            updata = null;
            string tmpUser = dbname;
            parm.Add("wfpuser", dbname);
            tmpUser = dbname + ".";
            parm.Add("dbname", tmpUser);
            parm.Add("shopid", shopid);
            parm.Add("shoptype", platform);
            updata = ds;
            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_78", dbname, webUrl);
        }


        /// <summary>
        /// 【增加整单交易服务-写入工作表】工作表
        /// </summary>
        /// <returns></returns>
        public DataSet TradeServerListWrite(DataSet ds, string dbname, string wfpuser, string platform, string shopid, string webUrl)
        {
            // Identical parameter set to PayAccountWrite, sent to work table WT_USR_T2018_79.
            parm.Clear();
            updata = null;
            string tmpUser = dbname;
            parm.Add("wfpuser", dbname);
            tmpUser = dbname + ".";
            parm.Add("dbname", tmpUser);
            parm.Add("shopid", shopid);
            parm.Add("shoptype", platform);
            updata = ds;
            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_79", dbname, webUrl);
        }

        /// <summary>
        /// 【订单优惠信息写入】工作表 导入历史订单时使用
        /// </summary>
        /// <returns></returns>
        public DataSet OrderPreferentialWrite(DataSet ds, string dbname, string wfpuser, string platform, string shopid, string webUrl)
        {
            // Identical parameter set again, sent to work table WT_USR_T2018_92.
            parm.Clear();
            updata = null;
            string tmpUser = dbname;
            parm.Add("wfpuser", dbname);
            tmpUser = dbname + ".";
            parm.Add("dbname", tmpUser);
            parm.Add("shopid", shopid);
            parm.Add("shoptype", platform);
            updata = ds;
            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_92", dbname, webUrl);
        }
    }
}
