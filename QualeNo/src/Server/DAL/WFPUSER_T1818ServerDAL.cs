/*
 * Data access for template settings, deletion and upload, built on DataConnectionServerDAL. Each
 * method adds named values to the inherited parm collection. Where rows are sent, it wraps the
 * given DataTable in a new updata DataSet, then runs an inherited execution call for the work
 * table. Parameters and updata must be set before that call.
 */
namespace QualeNo.Server.DAL
{
    using TALVENO.Server.DAL;
    using System;
    using System.Data;

    public class WFPUSER_T1818ServerDAL : DataConnectionServerDAL
    {
        public void AddorUpdateTemplateSettings(string WorkTableName, DataTable table,string mbid,string hzid,string ecfjid  )
        {
            // Exceptions, including from the execution call, are appended to err instead of
            // thrown. The call's result is discarded, so err is the only outcome visible to the
            // caller.
            try
            {
                base.parm.Add("发货单模板编号", mbid);
                base.parm.Add("汇总单模板编号", hzid);
                base.parm.Add("二次分拣单模板编号", ecfjid);
          
                base.updata = new DataSet();
                // DataSet.Tables.Add throws if the table already belongs to another DataSet; here
                // that is caught below, but in UploadTemplate it reaches the caller.
                base.updata.Tables.Add(table);

                base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
            }
            catch (Exception ex)
            {
                this.err = this.err + " 保存设置异常：" + ex.Message;
            }
        }


        /// <summary>
        /// 删除指定模板
        /// </summary>
        /// <param name="WorkTableName">工作表名</param>
        /// <param name="strTbName">模板名</param>
        /// <returns></returns>
        public DataSet DeleteTemplateByTemplateNumber(string WorkTableName, string strTbName)
        {
            // Sends only the template number and no updata, and uses WTSelectDataSet instead of
            // the execution call the other two methods use.
            base.parm.Add("模板编号", strTbName);
            return base.WTSelectDataSet(WorkTableName);            
        }

        /// <summary>
        /// 上传模板
        /// </summary>
        /// <param name="rgbType">模板类型，指rgb或者模板</param>
        /// <param name="dtUp">上传的数据表</param>
        /// <returns></returns>
        public DataSet UploadTemplate(string WorkTableName, string strUploadType, string rgbType, DataTable dtUp,string temptype)
        {
            // The logged-in user is added alongside the caller's values; exceptions in this method
            // are not caught.
            base.parm.Add("WFPUSER", TALVENO.Helper.ZendazoPublic.loginuser);
            base.parm.Add("上传类型", strUploadType);
            base.parm.Add("模板类型", rgbType);
            base.parm.Add("类型", temptype);
            base.updata = new DataSet();
            base.updata.Tables.Add(dtUp);
            return base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
        }
      
    }
}
