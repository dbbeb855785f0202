/*
 * Hands a caller's DataSet and a query object name to a data-access object for a check query and
 * returns the resulting DataSet. The data-access object's error text is stored in Err.
 */
using System.Data;

namespace PelnoTix.Server.BLL
{
    internal class WT_USR_T1006_10ServerBll
    {

        #region Err 内部错误
        /// <summary>
        /// 内部错误
        /// </summary>
        private string err = "";

        /// <summary>
        /// 内部错误
        /// </summary>
        public string Err
        {
            get { return err; }
            set
            {
                if (err == value)
                    return;
                err = value;
            }
        }


        #endregion


        #region 校验是否拒收
        /// <summary>
        ///榆次查询验货状态
        /// </summary>
        public DataSet SelectWT_USR_T1006_10(string objName, DataSet ds)
        {
            // A fresh data-access object per call keeps each check's error text separate from the
            // last one.
            PelnoTix.Server.DAL.WT_USR_T1006_10ServerDal dal = new PelnoTix.Server.DAL.WT_USR_T1006_10ServerDal();
            DataSet result = dal.GetWT_USR_T1006_10(objName, ds);
            this.err = dal.err;
            return result;
        }
        #endregion
    }

}
