using TALVENO.Server.DAL;
using System.Data;
namespace QualeNo.Server.DAL
{
    /// <summary>
    /// 发货单数据访问类
    /// </summary>
    public class WFPUSER_T0501ServerDAL : DataConnectionServerDAL
    {
        /// <summary>
        ///根据条件查询发货单
        /// </summary>
        /// <returns></returns>
        public DataSet SelectListByTimeAndText(string workTableName, string Keyword, string begintime, string endtime, string timeType)
        {
            // The logged-in user is sent when Config.isMIDETOR is set, otherwise Config.User. Keyword
            // and times are passed as the strings received.
            parm.Add("WFPUSER", Config.isMIDETOR ? TALVENO.Helper.ZendazoPublic.loginuser : Config.User);
            parm.Add("时间类型", timeType);
            parm.Add("关键字", Keyword);
            parm.Add("开始时间", begintime);
            parm.Add("结束时间", endtime);
            return WTSelectDataSet(workTableName);
        }

    }
}
