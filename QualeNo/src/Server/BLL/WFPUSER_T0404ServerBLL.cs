/*
 * Forwards order, print, summary and express-number operations to WFPUSER_T0404ServerDAL. Each
 * method creates a new DAL instance and passes it a work table name, from a field, a literal or
 * the caller, together with the caller's data. It then copies the DAL's err text into Err. Methods
 * either return the DAL's DataSet unchanged or reduce it to one status string read from a single
 * cell. Err is the only state kept across calls, so callers should read it right after the call
 * they care about.
 */
namespace QualeNo.Server.BLL
{
    using QualeNo.Server.DAL;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class WFPUSER_T0404ServerBLL
    {
        /// <summary>
        /// Work table names passed to the DAL; each method below uses one fixed name, for example
        /// CalculateSingleNumber uses WorkTableName5 and UpdateExpressNum uses WorkTableName10.
        /// </summary>
        private string WorkTableName1 = "WT_USR_T0934_04";
        private string WorkTableName10 = "WT_USR_T0934_42";
        private string WorkTableName2 = "WT_USR_T0934_10";
        private string WorkTableName3 = "WT_USR_T0934_18";
        private string WorkTableName4 = "WT_USR_T0934_20";
        private string WorkTableName5 = "WT_USR_T0934_24";
        private string WorkTableName6 = "WT_USR_T0934_23";
        private string WorkTableName7 = "WT_USR_T0934_32";
        private string WorkTableName8 = "WT_USR_T0934_36";
        private string WorkTableName9 = "WT_USR_T0934_40";
        /// <summary>
        /// Backing field for Err; holds the last DAL error text, or the messages
        /// CalculateSingleNumber appends to it.
        /// </summary>
        private string err = "";

        /// <summary>
        /// Runs the preview calculation on WorkTableName6 and returns the DAL result unchanged.
        /// </summary>
        public DataSet CalculateIntoSingleNumberPreview(DataSet dsUpList)
        {
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            DataSet set = wfpuser_t0404serverdal.CalculateIntoSingleNumberPreview(this.WorkTableName6, dsUpList);
            this.Err = wfpuser_t0404serverdal.err;
            return set;
        }

        /// <summary>
        /// Lets the caller choose the work table and a parameter dictionary, so one DAL path serves
        /// both queries and updates.
        /// </summary>
        public DataSet CommonMethodForSelectOrUpdate(string _WorkTableName, Dictionary<string, string> _MyParma, DataSet _dsUpList)
        {
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            DataSet set = new DataSet();
            set = wfpuser_t0404serverdal.CommonMethodForSelectOrUpdate(_WorkTableName, _MyParma, _dsUpList);
            this.Err = wfpuser_t0404serverdal.err;
            return set;
        }

        /// <summary>
        /// Returns the first cell of the second result table as status text. If the DataSet is
        /// null, has fewer than two tables, or that table has no rows or columns, it returns a
        /// fixed failure text instead.
        /// </summary>
        public string ExternalPrint(DataSet dsUpList)
        {
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            DataSet set = wfpuser_t0404serverdal.ExternalPrint("WT_USR_T0934_54", dsUpList);
            if (((set != null) && (set.Tables.Count > 1)) && ((set.Tables[1].Rows.Count > 0) && (set.Tables[1].Columns.Count > 0)))
            {
                return set.Tables[1].Rows[0][0].ToString();
            }
            // Err is copied only on this failure path, so after a successful call Err still holds
            // whatever an earlier call left there.
            this.Err = wfpuser_t0404serverdal.err;
            return "更新失败";
        }

        public DataSet UpdateExpress(DataSet ds)
        {
            DataSet set = null;
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            // Sends ds to the DAL's UpdateAD0006 on WorkTableName9 and returns the resulting
            // DataSet.
            set = wfpuser_t0404serverdal.UpdateAD0006(this.WorkTableName9, ds);
            this.Err = wfpuser_t0404serverdal.err;
            return set;
        }

        /// <summary>
        /// Uses the same cell check as ExternalPrint, but Err is copied before the check and
        /// failure gives an empty string, so callers detect failure by empty text plus Err.
        /// </summary>
        public string UpdateExpressNum(string orderNum, string ExpressNum)
        {
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            DataSet set = wfpuser_t0404serverdal.UpdateExpressNum(this.WorkTableName10, orderNum, ExpressNum);
            this.Err = wfpuser_t0404serverdal.err;
            if (((set != null) && (set.Tables.Count > 1)) && ((set.Tables[1].Rows.Count > 0) && (set.Tables[1].Columns.Count > 0)))
            {
                return set.Tables[1].Rows[0][0].ToString();
            }
            return "";
        }

        public void UpdateInternalNotesByOrderNumber(string OrderNumber, string OldNotesTxt, string InternalNotesTxt)
        {
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            // Both the old and the new notes text go to the DAL; nothing is returned, so Err is
            // the only sign of failure.
            wfpuser_t0404serverdal.UpdateInternalNotesByOrderNumber(this.WorkTableName4, OrderNumber, OldNotesTxt, InternalNotesTxt);
            this.Err = wfpuser_t0404serverdal.err;
        }

        /// <summary>
        /// 导入单号逆推订单
        /// </summary>
        /// <param name="dstUp"></param>
        /// <returns></returns>
        public string CalculateSingleNumber(string isUpdate,DataSet dstUp)
        {
            // This default of "0" is returned whenever the count cannot be read.
            string rtnFalseNum = "0";
            try
            {
                WFPUSER_T0404ServerDAL ServerDal = new WFPUSER_T0404ServerDAL();
                DataSet DSPlant = ServerDal.CalculateSingleNumber(isUpdate, this.WorkTableName5, dstUp);
                this.Err = ServerDal.err;

                // Unlike the other methods, the result is read from the last table, not the
                // second: with three tables it reads Tables[2].Rows[0][0]. The DataSet needs at
                // least two tables, and the last one needs a row and a column.
                if ((DSPlant != null) && (DSPlant.Tables.Count > 1)
                    && (DSPlant.Tables[DSPlant.Tables.Count - 1].Rows.Count > 0)
                    && (DSPlant.Tables[DSPlant.Tables.Count - 1].Columns.Count > 0))
                {
                    try
                    {
                        rtnFalseNum = DSPlant.Tables[DSPlant.Tables.Count - 1].Rows[0][0].ToString();
                        return rtnFalseNum;
                    }
                    catch (Exception Err1)
                    {
                        // A read error is appended after the DAL's text instead of replacing it,
                        // and the default "0" is still returned.
                        this.Err = this.Err + "  读取成功条数错误：" + Err1.Message;
                    }
                }
                else
                    this.Err += "  返回更新信息为空。";
            }
            catch (Exception ex)
            {
                // Exceptions from the DAL call or the checks are caught here and appended to Err,
                // and the method returns "0".
                this.Err = this.Err + " 导入单号异常：" + ex.Message;
            }
            return rtnFalseNum;
        }

        public DataSet SelectOrderListByParm(string parm, DataTable dt)
        {
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            // Queries WorkTableName1 with a text parameter and a DataTable.
            DataSet set = wfpuser_t0404serverdal.SelectOrderListByParm(this.WorkTableName1, parm, dt);
            this.Err = wfpuser_t0404serverdal.err;
            return set;
        }

        public DataSet Select404List408ListByOrderNumber(DataSet dsUpList, string type,string selecttype)
        {
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            // Same DAL call as SelectDataByObjname, but with a fixed work table name.
            DataSet set = wfpuser_t0404serverdal.SelectPrintOrderReady("WT_USR_T0934_53", dsUpList, type,selecttype);
            this.Err = wfpuser_t0404serverdal.err;
            return set;
        }

        public DataSet SelectDataByObjname(String _WorkTableName, DataSet dsUpList, string type,string selecttype)
        {
            DataSet set = new DataSet();
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            // The caller chooses the work table; type and selecttype pass to the DAL unchanged.
            set = wfpuser_t0404serverdal.SelectPrintOrderReady(_WorkTableName, dsUpList, type, selecttype);
            this.Err = wfpuser_t0404serverdal.err;
            return set;
        }

        public DataSet SelectSummary(DataSet dsUpList,string WareHousId)
        {
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            // SelectSummary and SelectSecondarysorting share the DAL's SelectSummary and differ
            // only in the work table, WorkTableName8 versus WorkTableName7. Their string argument
            // goes to the same DAL parameter.
            DataSet set = wfpuser_t0404serverdal.SelectSummary(this.WorkTableName8, dsUpList,WareHousId);
            this.Err = wfpuser_t0404serverdal.err;
            return set;
        }
        public DataSet SelectSecondarysorting(DataSet dsUpList, string ck)
        {
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            DataSet set = wfpuser_t0404serverdal.SelectSummary(this.WorkTableName7, dsUpList, ck);
            this.Err = wfpuser_t0404serverdal.err;
            return set;
        }

        public DataSet SelectSummaryPreview()
        {
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            // Takes no input; the preview comes from the fixed work table alone.
            DataSet set = wfpuser_t0404serverdal.SelectSummaryPreview("WT_USR_T0934_46");
            this.Err = wfpuser_t0404serverdal.err;
            return set;
        }

        /// <summary>
        /// String form of UpdatePrintStatusDataSet. It makes the same DAL call on WorkTableName3
        /// and reduces the result to the first cell of the second table, or to the fixed failure
        /// text. Err is copied only on failure.
        /// </summary>
        public string UpdatePrintStatus(string type,string ip, DataSet dsUpList)
        {
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            DataSet set = wfpuser_t0404serverdal.UpdatePrintStatus(this.WorkTableName3,type, ip, dsUpList);
            if (((set != null) && (set.Tables.Count > 1)) && ((set.Tables[1].Rows.Count > 0) && (set.Tables[1].Columns.Count > 0)))
            {
                return set.Tables[1].Rows[0][0].ToString();
            }
            this.Err = wfpuser_t0404serverdal.err;
            return "更新失败";
        }

        public DataSet UpdatePrintStatusDataSet(string type, string ip, DataSet dsUpList)
        {
           
            WFPUSER_T0404ServerDAL wfpuser_t0404serverdal = new WFPUSER_T0404ServerDAL();
            DataSet set = new DataSet();
            // Returns the raw DataSet so callers can read every table, and Err is copied on every
            // call.
            set = wfpuser_t0404serverdal.UpdatePrintStatus(this.WorkTableName3, type, ip, dsUpList);
            this.Err = wfpuser_t0404serverdal.err;
            return set;
        }
       
        /// <summary>
        /// Callers read this after each method to find the DAL's error text; setting it replaces
        /// the previous text.
        /// </summary>
        public string Err
        {
            get
            {
                return this.err;
            }
            set
            {
                if (this.err != value)
                {
                    this.err = value;
                }
            }
        }
    }
}
