/*
 * Passes each POS or system template DataSet request straight to a fresh server DAL instance, then
 * copies that DAL's err text into Err.
 */
using System.Data;
using MIDETORPublic;
using PelnoTix.MODEL;

namespace PelnoTix.Server.BLL
{
    public class WFPUSER_T1818ServerBLL
    {
        //异常描述信息
        private string err = "";
        public string Err
        {
            get { return err; }
            set { if (err != value) err = value; }
        }
        public DataSet DownLoadPosModel(DataSet myst1)
        {
            // A new DAL per call means the calls share no state except Err.
            PelnoTix.Server.DAL.WFPUSER_T1818ServerDAL DAL = new PelnoTix.Server.DAL.WFPUSER_T1818ServerDAL();
            DataSet ds = new DataSet();
            ds = DAL.DownLoadPosModel(myst1);
            // Err is overwritten after each call, so it only describes the latest download or
            // upload.
            this.Err = DAL.err;
            return ds;
        }

        public DataSet DownLoadSystemModel(DataSet myst1)
        {
            PelnoTix.Server.DAL.WFPUSER_T1818ServerDAL DAL = new PelnoTix.Server.DAL.WFPUSER_T1818ServerDAL();
            DataSet ds = new DataSet();
            ds = DAL.DownLoadSystemModel(myst1);
            this.Err = DAL.err;
            return ds;
        }

        public DataSet UploadPosModel(DataSet myst1)
        {
            PelnoTix.Server.DAL.WFPUSER_T1818ServerDAL DAL = new PelnoTix.Server.DAL.WFPUSER_T1818ServerDAL();
            DataSet ds = new DataSet();
            ds = DAL.UploadPosModel(myst1);
            this.Err = DAL.err;
            return ds;
        }
    }
}
