/*
 * Passes the administrative-division query to one data-access object created with the instance and
 * returns its table unchanged. Err is a text slot that nothing here sets.
 */
using System.Data.SQLite;
using System.Data;
using TALVENO.MODEL;
using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
    public class WFPUSER_T1121LocalhostBLL
    {
        private TALVENO.Localhost.DAL.WFPUSER_T1121LocalhostDAL Dal = new WFPUSER_T1121LocalhostDAL();
        /// <summary>
        /// 错误消息
        /// </summary>
        private string err = "";
        public string Err
        {
            // Equal text returns early, and any other text is stored, so the setter acts as a
            // plain assignment.
            set
            {
                //把错误信息向上传递
                if (this.err == value)
                    return;
                this.err = value;
            }
            get
            {
                return err;
            }
        }
        /// <summary>
        /// 行政区划
        /// </summary>
        /// <returns></returns>
        public DataTable SelectAdministrativeDivision()
        {
            return Dal.SelectAdministrativeDivision();
        }
    }
}
