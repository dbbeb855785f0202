/*
 * A server-side pass-through to ExpressOuterPrintDAL. Each method creates a new DAL, returns its
 * DataSet and copies the DAL's err into the read-only Err, which therefore reflects only the
 * latest call.
 */
using System.Collections.Generic;
using System.Data;
using TALVENO.Server.DAL;

namespace TALVENO.Server.BLL
{
    public class ExpressOuterPrintBLL
    {
        string _err = "";
        public string Err
        {
            get { return _err; }
        }

        public DataSet SelectDataByObjName(string _objName)
        {
            DataSet myst2 = new DataSet();
            ExpressOuterPrintDAL myDAL = new ExpressOuterPrintDAL();
            myst2 = myDAL.SelectDataByObjName(_objName);
            // Overwrites the previous error, so an empty DAL err clears it.
            _err = myDAL.err;
            return myst2;
        }

        /// <summary>
        /// The table name, parameter map and update DataSet go to the DAL unchanged; whether it
        /// selects or updates is decided there.
        /// </summary>
        public DataSet CommonMethodForSelectOrUpdate(string _WorkTableName, Dictionary<string, string> _MyParma,DataSet _dsUpList)
        {
            TALVENO.Server.DAL.ExpressOuterPrintDAL myDAL = new TALVENO.Server.DAL.ExpressOuterPrintDAL();
            DataSet myst2 = new DataSet();
            myst2 = myDAL.CommonMethodForSelectOrUpdate(_WorkTableName, _MyParma, _dsUpList);
            _err = myDAL.err;
            return myst2;
        }
    }
}
