/*
 * Sends an order table and lookup settings to the server and returns the resulting data set, using
 * the parameter and upload members inherited from DataConnectionServerDAL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TALVENO.Server.DAL;

namespace QualeNo.Server.DAL
{
    /// <summary>
    /// 查看单号
    /// 只有菜鸟的 能查看单号
    /// </summary>
    public class GenerateNumberServerDAL : DataConnectionServerDAL
    {
        /// <summary>
        /// 单号联想
        /// </summary>
        /// <param name="WrokTableName">用表名</param>
        /// <param name="cobKuaidi">快递公司</param>
        /// <param name="txtCode">订单号 或 快递单号</param>
        /// <param name="cboType">联想依据，订单号 或 快递单号</param>
        /// <param name="chkReplace">是或否 忽略规则覆盖</param>
        /// <param name="dt_billOrder">要覆盖快递号的订单数组</param>
        /// <param name="strErr">错误判断</param>
        /// <returns></returns>
        public DataSet CalculateSingleNumber(string WrokTableName, string cobKuaidi, string txtCode, string cboType, string chkReplace,
            DataTable dt_billOrder, ref string strErr)
        {
            try
            {
                // The user and four settings go into the inherited parm collection, and the order
                // table into updata, before MIDETOR_SYS_ExeWTSelectSQLOut runs.
                parm.Add("WFPUSER", TALVENO.Helper.ZendazoPublic.loginuser);
                parm.Add("快递公司", cobKuaidi);
                parm.Add("快递单号", txtCode);
                parm.Add("联想方式", cboType);
                parm.Add("是否覆盖", chkReplace);

                DataSet ds = new DataSet();


                // A copy is sent so the caller's table keeps its 快递公司名称 column. A null table, or
                // one without that column, throws here and the catch returns null.
                DataTable dt = dt_billOrder.Copy();
                dt.Columns.Remove("快递公司名称");

                ds.Tables.Add(dt);
                updata = ds;

                return MIDETOR_SYS_ExeWTSelectSQLOut(WrokTableName);

            }
            catch (Exception ex)
            {
                // Failures are appended to err after a line break; strErr is never written here.
                this.err += "\r\n联想单号异常：" + ex.Message;
            }
            return null;

        }
    }
}
