/*
 * Sends parameterised select and insert requests through the static WFPWS_DataSource client, and
 * defines RunMsg, a holder for the details of one run. MIDETORConnectionServerData keeps
 * name/value pairs in parm and flattens them into one string with GetParam. Before each request it
 * points the client at the given URL and assigns its encryption codes and keys, because those
 * settings are static and shared by every caller. Error text from the server comes back through
 * err, and updata is sent along with selects.
 */
using System;
using System.Collections.Generic;
using midetor.classlibrary;
using midetor.Server;
using System.Data;

namespace DortaRo.Common
{
    public class MIDETORConnectionServerData
    {

        /// <summary>
        /// Request parameters; each entry becomes one quoted name/value pair in the string that
        /// GetParam builds.
        /// </summary>
        protected Dictionary<string, string> parm = new Dictionary<string, string>();

        /// <summary>
        /// Set through the out argument of the most recent request, so each call overwrites the
        /// previous error text.
        /// </summary>
        public string err = "";

        /// <summary>
        /// Passed unchanged to the select call; the insert call does not use it.
        /// </summary>
        public DataSet updata;


        /// <summary>
        /// Appends each pair as [##]'key','value', so {a:1, b:2} becomes [##]'a','1'[##]'b','2' and
        /// an empty dictionary gives an empty string. Keys and values are placed between the single
        /// quotes exactly as stored.
        /// </summary>
        private string GetParam()
        {
            string sparm = "";
            foreach (string Key in parm.Keys)
            {
                sparm = sparm + "[##]'" + Key + "',";
                sparm = sparm + "'" + parm[Key] + "'";
            }
            return sparm;
        }

        /// <summary>
        /// 一对多方式打开数据集
        /// </summary>
        /// <param name="Objname">功能对象的英文标识</param>
        /// <param name="webUrl">服务器IP</param>
        /// <returns>得到查询后的数据源集合</returns>
        public DataSet MIDETOR_SYS_ExeWTSelectSQLOut(String Objname, string webUrl)
        {
            // The URL and the encryption settings below are static on WFPWS_DataSource, so they
            // are assigned again before every request instead of once per instance.
            WFPWS_DataSource.setServerUrl(webUrl, 1);
            midetor.Server.WFPWS_DataSource.encryptcode1 = MIDETORPublic.encryptMeg.Encrypt("ENCRYPT_CODE_1_PLACEHOLDER", "ENCRYPT_KEY_PLACEHOLDER");
            midetor.Server.WFPWS_DataSource.encryptcode2 = MIDETORPublic.encryptMeg.Encrypt("ENCRYPT_CODE_2_PLACEHOLDER", "ENCRYPT_KEY_PLACEHOLDER");
            WFPWS_DataSource.EncKey1 = "ENC_KEY_1_PLACEHOLDER";
            WFPWS_DataSource.EncKey2 = "ENC_KEY_2_PLACEHOLDER";
            WFPWS_DataSource.EncKey3 = "ENC_KEY_3_PLACEHOLDER";
            // Sends the flattened parameters and the logged-in user from MIDETORConfig; the
            // returned DataSet holds the query result and err receives the server's error text.
            return WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQLOut(Objname, 0, GetParam(), MIDETORConfig.Login_Usr, this.updata, out err);
        }

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="Objname">功能对象的英文标识</param>
        /// <param name="webUrl">服务器IP</param>
        /// <returns></returns>
        public DataSet MIDETOR_SYS_ExeWTInsertSQL(String Objname, string webUrl)
        {
            WFPWS_DataSource.setServerUrl(webUrl, 1);
            midetor.Server.WFPWS_DataSource.encryptcode1 = MIDETORPublic.encryptMeg.Encrypt("ENCRYPT_CODE_1_PLACEHOLDER", "ENCRYPT_KEY_PLACEHOLDER");
            midetor.Server.WFPWS_DataSource.encryptcode2 = MIDETORPublic.encryptMeg.Encrypt("ENCRYPT_CODE_2_PLACEHOLDER", "ENCRYPT_KEY_PLACEHOLDER");
            WFPWS_DataSource.EncKey1 = "ENC_KEY_1_PLACEHOLDER";
            WFPWS_DataSource.EncKey2 = "ENC_KEY_2_PLACEHOLDER";
            WFPWS_DataSource.EncKey3 = "ENC_KEY_3_PLACEHOLDER";
           // Uses the same setup as the select path, but the insert call takes no DataSet and
           // returns its result set directly.
           return WFPWS_DataSource.MIDETOR_SYS_ExeWTInsertSQL(Objname, 0, GetParam(), MIDETORConfig.Login_Usr, out err);
        }
    }
     /// <summary>
     /// Holds one run's DataRow, time strings, messages, file names, mode, success flag and batch
     /// value; every property only stores and returns its field, without validation or conversion.
     /// </summary>
     public class RunMsg
    {

        /// <summary>
        /// 类展现是按照DataRow方式进行包装的
        /// </summary>
        private DataRow dr;

        public DataRow Dr
        {
            get { return dr; }
            set { dr = value; }
        }

        /// <summary>
        /// 运行开始时间
        /// </summary>
        private string startTime;


        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// 运行结束时间
        /// </summary>
        private string endTime;

        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }


        /// <summary>
        /// 运行开始时间
        /// </summary>
        private string excuteStartTime;


        public string ExcuteStartTime
        {
            get { return excuteStartTime; }
            set { excuteStartTime = value; }
        }

        /// <summary>
        /// 运行结束时间
        /// </summary>
        private string excuteEndTime;

        public string ExcuteEndTime
        {
            get { return excuteEndTime; }
            set { excuteEndTime = value; }
        }

        /// <summary>
        /// 返回批量的文本信息
        /// </summary>
        private string excuteRunMsg;

        public string ExcuteRunMsg
        {
            get { return excuteRunMsg; }
            set { excuteRunMsg = value; }
        }

        /// <summary>
        /// 搜集完后的语句信息
        /// </summary>
        private string excuteMsg;

        public string ExcuteMsg
        {
            get { return excuteMsg; }
            set { excuteMsg = value; }
        }

        /// <summary>
        /// 文件名数组
        /// </summary>
        private string[] fileNames;

        public string[] fileNameList
        {
            get { return fileNames; }
            set { fileNames = value; }
        }

        /// <summary>
        /// 批量类型
        /// RFID手工导入
        /// </summary>

        private string runModel;

        public string RunModel
        {
            get { return runModel; }
            set { runModel = value; }
        }


        /// <summary>
        /// 是否成功，用来判读
        /// </summary>
        private string success;

        public string Success
        {
            get { return success; }
            set { success = value; }
        }

        //runbatch
        private string runBatch;

        public string runbatch
        {
            get { return runBatch; }
            set { runBatch = value; }
        }
    }
}
