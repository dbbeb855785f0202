/*
 * Holds the request state that each data-access subclass fills and sends to the server. A subclass
 * clears parm and updata, adds named values, may set updata, then calls
 * MIDETOR_SYS_ExeWTSelectSQLOut or MIDETOR_SYS_ExeWTInsertSQL with an object name. Both methods
 * serialize parm through GetParam, assign static connection fields on WFPWS_DataSource and write
 * the call's out message into err. Because parm, updata and err belong to the instance and are not
 * reset here, concurrent calls on one instance would share them. ClientUpDown applies the same
 * pattern to goods and stock.
 */
using System.Collections.Generic;
using System.Data;
using WFPCSBase;

namespace bririTra.DAL
{
    public class DataConnectionServerDAL
    {
        /// <summary>
        /// Keys are parameter names; GetParam sends a null value as empty text.
        /// </summary>
        protected Dictionary<string, string> parm = new Dictionary<string, string>();
        public DataSet updata;
        public string err = "";

        /// <summary>
        /// 得到parm
        /// </summary>
        /// <returns></returns>
        private string GetParam()
        {
            string s = "";
            foreach (string key in parm.Keys)
            {
                // Each entry becomes [##]'key','value' with every single quote in the value
                // doubled, so {a:"x", b:"O'k"} gives "[##]'a','x'[##]'b','O''k'". Entries follow
                // the dictionary's enumeration order, and an empty parm gives an empty string.
                s += "[##]'" + key + "',";
                s += "'" + (parm[key] ?? "").Replace("'", "''") + "'";
            }
            return s;
        }

        public DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname)
        {
            // The static WFPWS_DataSource fields are assigned again before every call, so any
            // value another caller put there in between is replaced.
            midetor.Server.WFPWS_DataSource.encryptcode1 = MIDETORPublic.encryptMeg.Encrypt("ENCRYPT_CODE_1", "ENCRYPT_KEY");
            midetor.Server.WFPWS_DataSource.encryptcode2 = MIDETORPublic.encryptMeg.Encrypt("ENCRYPT_CODE_2", "ENCRYPT_KEY");
            midetor.Server.WFPWS_DataSource.EncKey1 = "SERVER_ENC_KEY";
            midetor.Server.WFPWS_DataSource.EncKey2 = "PARAM_ENC_KEY";
            midetor.Server.WFPWS_DataSource.EncKey3 = "NAME_ENC_KEY";
            // updata travels with the select call, and err is overwritten by the out parameter
            // whatever it held before.
            return midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQLOut(Objname, 0, this.GetParam(), midetor.classlibrary.MIDETORConfig.Login_Usr, this.updata, out err);
        }

        public DataSet MIDETOR_SYS_ExeWTInsertSQL(string Objname)
        {
            midetor.Server.WFPWS_DataSource.encryptcode1 = MIDETORPublic.encryptMeg.Encrypt("ENCRYPT_CODE_1", "ENCRYPT_KEY");
            midetor.Server.WFPWS_DataSource.encryptcode2 = MIDETORPublic.encryptMeg.Encrypt("ENCRYPT_CODE_2", "ENCRYPT_KEY");
            midetor.Server.WFPWS_DataSource.EncKey1 = "SERVER_ENC_KEY";
            midetor.Server.WFPWS_DataSource.EncKey2 = "PARAM_ENC_KEY";
            midetor.Server.WFPWS_DataSource.EncKey3 = "NAME_ENC_KEY";
            // Unlike the select path, this call passes no updata.
            return midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTInsertSQL(Objname, 0, this.GetParam(), midetor.classlibrary.MIDETORConfig.Login_Usr, out err);
        }
    }

    #region midetor115
    class ClientUpDown : DataConnectionServerDAL
    {
        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <param name="PlatForm"></param>
        /// <param name="ShopId"></param>
        /// <returns></returns>
        public DataSet GetGoodsList(string PlatForm, string ShopId)
        {
            this.parm.Clear();
            this.updata = null;
            this.parm.Add("wfpuser", midetor.classlibrary.MIDETORConfig.LoginUsr);
            string dbname = midetor.classlibrary.MIDETORConfig.getDBname();
            this.parm.Add("dbname", dbname);
            this.parm.Add("shopid", ShopId);
            this.parm.Add("platform", PlatForm);           
            return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_03");
        }

        /// <summary>
        /// 商品列表写入
        /// </summary>
        /// <returns></returns>
        public DataSet GoodsWrite(DataSet ds, string PlatForm, string ShopId)
        {
            this.parm.Clear();
            this.updata = null;
            this.parm.Add("wfpuser", midetor.classlibrary.MIDETORConfig.LoginUsr);
            string dbname = midetor.classlibrary.MIDETORConfig.getDBname();
            this.parm.Add("dbname", dbname);
            this.parm.Add("shopid", ShopId);
            this.parm.Add("platform", PlatForm);
            this.updata = ds;
            return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_04");
        }

        /// <summary>
        /// 修改业务写入
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="PlatForm"></param>
        /// <param name="ShopId"></param>
        /// <returns></returns>
        public DataSet UpdateLog(DataSet ds, string PlatForm, string ShopId)
        {
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // DBNull.ToString() returns an empty string, so a null 选择 cell is treated like
                // "False" and its row is marked deleted. AcceptChanges then commits those
                // deletions, which drops the rows from the table before it is attached as updata.
                if (ds.Tables[0].Rows[i]["选择"].ToString() == "False" || ds.Tables[0].Rows[i]["选择"].ToString() == "")
                {
                    ds.Tables[0].Rows[i].Delete();
                }
            }
            ds.AcceptChanges();
            
            this.parm.Clear();
            this.updata = null;
            this.parm.Add("wfpuser", midetor.classlibrary.MIDETORConfig.LoginUsr);
            string dbname = midetor.classlibrary.MIDETORConfig.getDBname();
            this.parm.Add("dbname", dbname);
            this.parm.Add("shopid", ShopId);
            this.parm.Add("platform", PlatForm);
            this.updata = ds;
            return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_05");
        }

        /// <summary>
        /// 获取商品目录
        /// </summary>
        /// <param name="PlatForm"></param>
        /// <param name="ShopId"></param>
        /// <returns></returns>
        public DataSet GetProductStock(string PlatForm, string ShopId)
        {
            this.parm.Clear();
            this.updata = null;
            this.parm.Add("wfpuser", midetor.classlibrary.MIDETORConfig.LoginUsr);
            string dbname = midetor.classlibrary.MIDETORConfig.getDBname();
            this.parm.Add("dbname", dbname);
            this.parm.Add("shopid", ShopId);
            this.parm.Add("platform", PlatForm);
            return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_06");           
        }

        /// <summary>
        /// Builds a fixed five-row table and sends a copy of it through the same object as
        /// GoodsWrite. For example, i = 3 gives name sampleuser3, age "3" and level 7, stored as
        /// text because Columns.Add with only a name creates string columns.
        /// </summary>
        public DataSet UPDataset()
        {
            this.parm.Clear();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add("name");
            dt.Columns.Add("age");
            dt.Columns.Add("level");
            for (int i = 0; i < 5; i++)
            {
                DataRow dr = dt.NewRow();
                dr["name"] = "sampleuser" + i.ToString();
                dr["age"] = i.ToString();
                dr["level"] = 10 - i;
                dt.Rows.Add(dr);
            }
            ds.Tables.Add(dt.Copy());
            this.updata = ds;
            return this.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_04");
        }
    }
    #endregion
}
