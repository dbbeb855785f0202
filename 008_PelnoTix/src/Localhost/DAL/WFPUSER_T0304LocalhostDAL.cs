/*
 * Adapts the shared order data-access class for this program; the constructor only hands the given
 * order header model to the base class and adds nothing more.
 */
using System.Data.SQLite;
using TALVENO.Localhost.DAL;
using TALVENO.MODEL;
using TALVENO.COMM;


namespace PelnoTix.Localhost.DAL
{
    public class WFPUSER_T0304LocalhostDAL : TALVENO.Localhost.DAL.WFPUSER_T0304LocalhostDAL
    {
        //主表类
        private WFPUSER_T0404Model modelt0404 = new WFPUSER_T0404Model();

        /// <summary>
        /// 订货模块
        /// </summary>
        /// <param name="modelt0404"></param>
        public WFPUSER_T0304LocalhostDAL(WFPUSER_T0404Model modelt0404) : base (modelt0404)
        {
        }
    }
}
