using System.Data;
using TALVENO.Server.DAL;

namespace PelnoTix.Server.DAL
{
    /// <summary>
    /// 打印模板 (WFPUSER_T1818) on the server: the POS receipt template downloaded and uploaded.
    /// </summary>
    public class WFPUSER_T1818ServerDAL : DataConnectionServerDAL
    {
        public DataSet DownLoadPosModel(DataSet myst1)
        {
            updata = myst1;
            return WTSelectDataSet("WT_USR_T1818_02");
        }

        /// <summary>The system's (公共) template.</summary>
        public DataSet DownLoadSystemModel(DataSet myst1)
        {
            parm.Add("模板类型", "系统");
            return DownLoadPosModel(myst1);
        }

        public DataSet UploadPosModel(DataSet myst1)
        {
            updata = myst1;
            return WTSelectDataSet("WT_USR_T1818_04");
        }
    }
}
