/*
 * Forwards product-classification and suit-classification lookups, each keyed by an ac0016 string,
 * to the local data-access layer and returns the resulting table as is. Each method builds its own
 * data-access object, so calls share no state. Err is only a text slot that nothing here writes.
 */
using System.Data.SQLite;
using System.Data;
using TALVENO.MODEL;
using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
    public class WFPUSER_T1301LocalhostBLL
    {
        /// <summary>
        /// 错误消息
        /// </summary>
        private string err = "";
        public string Err
        {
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
        /// 商品分类查询
        /// </summary>
        /// <param name="ac0016"></param>
        /// <returns></returns>
        public DataTable SelectProductClassification(string ac0016)
        {
            // A fresh DAL is made for each call. ac0016 is passed through unchanged, so null or
            // empty values reach the query as given.
            TALVENO.Localhost.DAL.WFPUSER_T1301LocalhostDAL dal = new WFPUSER_T1301LocalhostDAL();
            return dal.SelectProductClassification(ac0016);
        }
        /// <summary>
        /// 套装分类
        /// </summary>
        /// <param name="ac0016"></param>
        /// <returns></returns>
        public DataTable SelectSuitClassification(string ac0016)
        {
            TALVENO.Localhost.DAL.WFPUSER_T1301LocalhostDAL dal = new WFPUSER_T1301LocalhostDAL();
            return dal.SelectSuitClassification(ac0016);
        }
    }
}
