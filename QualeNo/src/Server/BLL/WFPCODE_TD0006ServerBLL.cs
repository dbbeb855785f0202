/*
 * Business layer for courier and template lists. The template-settings query adds synthetic
 * print-document rows to the courier table, and exception text is appended to the DAL error
 * instead of being thrown.
 */
namespace QualeNo.Server.BLL
{
    using QualeNo.Server.DAL;
    using TALVENO.Server.DAL;
    using System;
    using System.Data;

    public class WFPCODE_TD0006ServerBLL
    {
        public string Err
        {
            get
            {
                return err;
            }
            set
            {
                if (err != value)
                {
                    err = value;
                }
            }
        }

        /// <summary>
        /// With more than five tables, table 4 holds template rows and table 1 the courier list
        /// that receives the extra rows.
        /// </summary>
        public DataSet SelectExpressListByTemplateSettings()
        {
            WFPCODE_TD0006ServerDAL wFPCODE_TD0006DAL = new WFPCODE_TD0006ServerDAL();
            DataSet tableName = wFPCODE_TD0006DAL.SelectExpressListByTemplateSettings(WorkTableName);
            Err = wFPCODE_TD0006DAL.err;
            try
            {
                if (tableName.Tables.Count > 5)
                {
                    // The last courier name is read again on each pass, so a row added on an
                    // earlier pass is seen. For example, template types [other, other, 汇总单] add
                    // 发货单, then nothing, then 汇总单.
                    for (int i = 0; i < tableName.Tables[4].Rows.Count; i++)
                    {
                        // The courier list may be empty: no last row then.
                        string lastExpressName = tableName.Tables[1].Rows.Count > 0 ? tableName.Tables[1].Rows[tableName.Tables[1].Rows.Count - 1]["快递公司名称"].ToString() : "";
                        // A 发货单 row (SYS_FHD) is added for each other template type, unless the
                        // list already ends with one.
                        if (!lastExpressName.Equals("发货单") && !tableName.Tables[4].Rows[i]["模板类型"].ToString().Equals("汇总单") && !tableName.Tables[4].Rows[i]["模板类型"].ToString().Equals("二次分拣单"))
                        {
                            DataRow newNowRow = tableName.Tables[1].NewRow();
                            newNowRow["objid"] = 0;
                            newNowRow["快递公司编号"] = "SYS_FHD";
                            newNowRow["快递公司名称"] = "发货单";
                            if (tableName.Tables[4].Rows.Count > 0)
                            {
                                newNowRow["对应打印模板"] = tableName.Tables[4].Rows[i]["对应打印模板"].ToString();
                            }
                            else
                            {
                                newNowRow["对应打印模板"] = "没有对应的发货单模板";
                            }
                            tableName.Tables[1].Rows.Add(newNowRow);
                        }
                        else if (tableName.Tables[4].Rows[i]["模板类型"].ToString().Equals("汇总单"))
                        {
                            DataRow newNowRow = tableName.Tables[1].NewRow();
                            newNowRow["objid"] = 0;
                            newNowRow["快递公司编号"] = "SYS_HZD";
                            newNowRow["快递公司名称"] = "汇总单";
                            if (tableName.Tables[4].Rows.Count > 0)
                            {
                                newNowRow["对应打印模板"] = tableName.Tables[4].Rows[i]["对应打印模板"].ToString();
                            }
                            else
                            {
                                newNowRow["对应打印模板"] = "没有对应的汇总单模板";
                            }
                            tableName.Tables[1].Rows.Add(newNowRow);
                        }
                        else if (tableName.Tables[4].Rows[i]["模板类型"].ToString().Equals("二次分拣单") && !lastExpressName.Equals("二次分拣单"))
                        {
                            DataRow newNowRow = tableName.Tables[1].NewRow();
                            newNowRow["objid"] = 0;
                            newNowRow["快递公司编号"] = "SYS_ECFJD";
                            newNowRow["快递公司名称"] = "二次分拣单";
                            if (tableName.Tables[4].Rows.Count > 0)
                            {
                                newNowRow["对应打印模板"] = tableName.Tables[4].Rows[i]["对应打印模板"].ToString();
                            }
                            else
                            {
                                newNowRow["对应打印模板"] = "没有对应的二次分拣单模板";
                            }
                            tableName.Tables[1].Rows.Add(newNowRow);
                        }
                        else
                        {
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A null DataSet or a missing column lands here. The DataSet is returned as it is,
                // possibly null or partly extended.
                Err = Err + "\r\n" + e.Message;
            }
            return tableName;
        }

        /// <summary>
        /// Passes the list through with no post-processing.
        /// </summary>
        public DataSet SelectGenerateNumberExpressList()
        {
            WFPCODE_TD0006ServerDAL wFPCODE_TD0006DAL = new WFPCODE_TD0006ServerDAL();
            DataSet ds = wFPCODE_TD0006DAL.SelectGenerateNumberExpressList(WorkTableName3);
            Err = wFPCODE_TD0006DAL.err;
            return ds;
        }

        private string err = "";
        private string WorkTableName = "WT_USR_T0934_12";
        private string WorkTableName2 = "WT_USR_T0934_14";
        private string WorkTableName3 = "WT_USR_T0934_06";
    }
}
