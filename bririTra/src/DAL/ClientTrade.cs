/*
 * Wraps server calls for shop, order and run-log data. Each method resets the inherited err, parm
 * and updata, fills parm with named values, may attach a DataSet as updata, then calls a base
 * execute method with a fixed object name and returns its DataSet. The reset must come first
 * because parm and updata persist on the instance and go with every call, and Dictionary.Add
 * throws if a key from an earlier call is still present.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using WFPCSBase;
using MIDETORPublic;

namespace bririTra.DAL
{
    public class ClientTrade : DataConnectionServerDAL
    {
        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetShopInfo()
        {
            this.err = null;
            this.parm.Clear();
            this.updata = null;
            this.parm.Add("WFPUSER", midetor.classlibrary.MIDETORConfig.LoginUsr);
            this.parm.Add("Dbname", midetor.classlibrary.MIDETORConfig.getDBname());
            this.parm.Add("version", DortaRo.SysInfo.Version);
            // Sends only the user, database name and version, with no updata; err ends up holding
            // whatever the server call writes to its out parameter.
            return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_01");
        }
        /// <summary>
        /// 单据写入商务2016
        /// </summary>
        public DataSet TradeToBusiness()
        {
            this.err = null;
            this.parm.Clear();
            this.updata = null;
            this.parm.Add("WFPUSER", midetor.classlibrary.MIDETORConfig.LoginUsr);
            this.parm.Add("Dbname", midetor.classlibrary.MIDETORConfig.getDBname());
            this.parm.Add("version", DortaRo.SysInfo.Version);
            // Sends the same parameters as GetShopInfo but through the insert path, which carries
            // no updata.
            return this.MIDETOR_SYS_ExeWTInsertSQL("WT_USR_T2018_02");
        }

        /// <summary>
        /// 订单写入
        /// </summary>
        /// <param name="upds">需要更新的dataset</param>
        /// <param name="PlatForm">平台</param>
        /// <param name="ShopId">店铺代码</param>
        /// <param name="runbattch">运行批次</param>
        /// <returns></returns>
        public DataSet TradeWrite(DataSet upds, string PlatForm, string ShopId, string runbattch)
        {
            this.err = null;
            this.parm.Clear();
            this.updata = null;
            string dbname = midetor.classlibrary.MIDETORConfig.getDBname();
            // The last character is dropped, so "abcd" becomes "abcd".Substring(0, 3) = "abc",
            // whereas GetShopInfo and TradeToBusiness send the name unchanged.
            dbname = dbname.Substring(0, dbname.Length - 1);
            this.parm.Add("PlatForm", PlatForm);
            this.parm.Add("Dbname", dbname);
            this.parm.Add("WFPUSER", midetor.classlibrary.MIDETORConfig.LoginUsr);
            this.parm.Add("ShopId", ShopId);
            this.parm.Add("runbattch", runbattch);
            this.parm.Add("version", DortaRo.SysInfo.Version);
            this.updata = upds;
            return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_02");
        }

        /// <summary>
        /// 得到批量删除单据数组（废弃）
        /// </summary>
        /// <param name="Dbname"></param>
        /// <param name="ShopId"></param>
        /// <param name="type">0全部，1不删除交易成功，2只删除未付款</param>
        /// <param name="runbattch"></param>
        /// <returns></returns>
        public DataSet GetDelTradeList(string Dbname, string ShopId, string type, string runbattch)
        {
            this.err = null;
            this.parm.Clear();
            this.updata = null;
            string dbname = midetor.classlibrary.MIDETORConfig.getDBname();
            dbname = dbname.Substring(0, dbname.Length - 1);
            this.parm.Add("Dbname", Dbname);
            this.parm.Add("shopId", ShopId);
            this.parm.Add("type", type);
            this.parm.Add("runbattch", runbattch);
            this.parm.Add("version", DortaRo.SysInfo.Version);
            return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_07");
        }

        public DataSet InsertTradeRunMsg(DortaRo.Common.RunMsg rm, string runtype)
        {
            this.err = null;
            try
            {
                // A message longer than 8000 characters is cut to its first 4000, so a
                // 9000-character message is sent as 4000 characters, while one of exactly 8000 is
                // sent whole.
                if (rm.ExcuteMsg.Length > 8000)
                {
                    rm.ExcuteMsg = rm.ExcuteMsg.Substring(0, 4000);
                }
                this.parm.Clear();
                this.updata = null;
                string dbname = midetor.classlibrary.MIDETORConfig.getDBname();
                dbname = dbname.Substring(0, dbname.Length - 1);
                // These three values are read by column name from rm.Dr, so that row must have
                // 主帐号, 平台类型 and 店铺编号 columns, as the row from GetSysDr does.
                this.parm.Add("Dbname", rm.Dr["主帐号"].ToString());
                this.parm.Add("PlatForm", rm.Dr["平台类型"].ToString());
                this.parm.Add("shopid", rm.Dr["店铺编号"].ToString());
                this.parm.Add("starttime", rm.StartTime);
                this.parm.Add("endtime", rm.EndTime);
                this.parm.Add("excutestarttime", rm.ExcuteStartTime);
                this.parm.Add("excuteendtime", rm.ExcuteEndTime);
                this.parm.Add("success", rm.Success);
                this.parm.Add("excuterunmsg", rm.ExcuteRunMsg);
                this.parm.Add("excutemsg", rm.ExcuteMsg);
                this.parm.Add("runmodel", rm.RunModel);
                // A null fileNameList gives two empty file parameters. Otherwise the list needs at
                // least two entries, and a shorter list throws into the catch below.
                this.parm.Add("file1", rm.fileNameList == null ? "" : rm.fileNameList[0]);
                this.parm.Add("file2", rm.fileNameList == null ? "" : rm.fileNameList[1]);
                this.parm.Add("runbatch", rm.runbatch);
                this.parm.Add("runtype", runtype);
                return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_08");
            }
            catch (Exception ex)
            {
                // err is built from the exception, its target site, source and inner exception,
                // followed by each ex.Data entry as key:value with nothing between entries. The
                // method then returns null, so callers must check for null and read err.
                StringBuilder eSB = new StringBuilder("");
                foreach (DictionaryEntry item in ex.Data)
                {
                    eSB.Append(item.Key).Append(":").Append(item.Value);
                }
                this.err = string.Format("写入执行结果{0}{1}{2}{3}{4}", ex, ex.TargetSite, ex.Source, ex.InnerException, eSB.ToString());
                return null;
            }
        }

    }
}
