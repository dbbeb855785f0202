/*
 * Checks whether the logged-in user has any print groups by querying work table WT_USR_T0934_38
 * through WFPSYS_UserGroupServerDAL.
 */
using DataSet = System.Data.DataSet;
using QualeNo.Server.DAL;

namespace QualeNo.Server.BLL
{
    /// <summary>
    /// 组织的服务器业务层
    /// </summary>
    public class WFPSYS_UserGroupServerBLL
    {
        private string WorkTableName = "WT_USR_T0934_38";


        private string err = "";
        /// <summary>
        /// 执行过程中的错误记录
        /// </summary>
        public string Err
        {
            get { return err; }
            set
            {
                if (err == value) return;
                err = value;

            }
        }

        /// <summary>
        /// 查询可用的所有组织列表
        /// </summary>
        /// <returns>true有满足条件的记录，false没有满足条件的记录</returns>

        public bool SelectPrintGroup()
        {
            WFPSYS_UserGroupServerDAL dal = new WFPSYS_UserGroupServerDAL();
            DataSet ds = dal.SelectPrintGroup(WorkTableName);

            if (ds != null)
            {
                // Only the second table of the result is checked; a true result needs at least one
                // row in it.
                if (ds.Tables.Count > 1)
                {
                    if (ds.Tables[1].Rows.Count > 0) return true;
                }
            }
            // Err is copied from the DAL only on the false path, so a true result leaves any
            // earlier Err in place.
            Err = dal.err;

            return false;

        }
    }
}
