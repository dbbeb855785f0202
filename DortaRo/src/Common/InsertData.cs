/*
 * Sends one shop's pay-account DataSet on to the database and returns the reply text. With IsVM
 * set, it hands the data to VMBaseMIDETOR.PayAccountWrite. Otherwise it runs the generated table
 * SQL, bulk-copies the first table into a staging table and calls ExcuteSql.InsertPayAccount on
 * that table. Failures come back as fixed 调用错误 codes, with the detail in errmsg.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DortaRo.Interface;
using DortaRo.Common.Helper;
using System.Text;
using System.Data.SqlClient;

namespace DortaRo.Common
{
    /// <summary>
    /// Stages pay-account data and writes it either through the remote MIDETOR service or straight into
    /// the database.
    /// </summary>
    public class InsertData : OpenBaseClass
    {
        /// <summary>
        /// 调用WebService服务上传数据
        /// </summary>
        /// <param name="ds">待上传数据集</param>
        /// <returns></returns>
        public string ImportPayAccount(string connection, DataSet ds, DataRow dr, string filepath, string[] specialCol, out string errmsg, string webUrl = null)
        {
            errmsg = string.Empty;
            // The staging table name is the shop id plus "0" plus the DataTable's name, inside the
            // database named by 主帐号; for account db1, shop S1 and table pay the target is
            // db1..[S10pay].
            string filename = dr["店铺编号"].ToString() + "0";
            if (ds != null)
            {
                // The create SQL is built from the first table's columns, with specialCol passed
                // through; the direct path runs it before the bulk copy.
                StringBuilder checkTableSql = DataHelper.GetCreateTableSql(ds.Tables[0], dr["主帐号"].ToString(), dr["店铺编号"].ToString(), "0", specialCol, true);
                try
                {
                    MIDETORConnection midetorCon = new MIDETORConnection(connection);
                    string strRes = null;
                    if (this.IsVM)
                    {
                        DataSet payDs = null;
                        VMBaseMIDETOR vm1 = new VMBaseMIDETOR();
                        payDs = vm1.PayAccountWrite(ds, dr["主帐号"].ToString(), dr["主帐号"].ToString(), dr["平台类型"].ToString(), dr["店铺编号"].ToString(), webUrl);
                        if (payDs != null && payDs.Tables.Count > 0)
                        {
                            ///////输出结果
                            if (payDs.Tables[1].Columns.Contains("提示"))
                            {
                                return payDs.Tables[1].Rows[0][0].ToString();
                            }
                            else
                            {
                                errmsg = "调用错误2";
                                return "调用错误2";
                            }
                        }
                        else
                        {
                            // 调用错误1 and 调用错误2 also come from the direct path below, for a failed
                            // bulk copy and a failed table SQL, so the code alone does not tell
                            // which path gave it.
                            errmsg = "调用错误1";
                            return "调用错误1";
                        }
                    }

                    // A non-empty strRes after running the SQL means the table step failed, and
                    // the bulk copy is skipped.
                    midetorCon.ExecuteDataReader(checkTableSql.ToString(), out strRes, null);
                    if (string.IsNullOrEmpty(strRes))
                    {
                        strRes = midetorCon.DataBulkCopy(ds.Tables[0], string.Format("{2}..[{0}{1}]", filename, ds.Tables[0].TableName, dr["主帐号"].ToString()));
                        if (!string.IsNullOrEmpty(strRes))
                        {
                            errmsg = strRes;
                            return "调用错误1";
                        }
                    }
                    else
                    {
                        errmsg = strRes;
                        return "调用错误2";
                    }
                    DataSet outDs = null;
                    /////返回数据
                    outDs = ExcuteSql.InsertPayAccount(connection, dr["主帐号"].ToString() + ".", dr["主帐号"].ToString(), dr["店铺编号"].ToString(), dr["平台类型"].ToString(), string.Format("{2}..[{0}{1}]", filename, ds.Tables[0].TableName, dr["主帐号"].ToString()), out errmsg, webUrl);
                    // errmsg is an out argument of InsertPayAccount, so a message from it turns
                    // even a returned DataSet into 调用错误3.
                    if (outDs != null && outDs.Tables.Count > 0 && string.IsNullOrEmpty(errmsg))
                    {
                        return outDs.Tables[0].Rows[0][0].ToString();
                    }
                    return "调用错误3";
                }
                catch (Exception ex)
                {
                    // Any exception in either path becomes 调用错误4, with the full exception text in
                    // errmsg.
                    errmsg = ex.ToString();
                    return "调用错误4";
                }
            }
            else
            {
                //////////组织错误
                Log.WriteLogs(string.Empty, string.Empty, string.Empty, string.Format("下载0,未下载,Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}, filepath:{5}", dr["平台类型"].ToString(), dr["操作类型"].ToString(), dr["店铺编号"].ToString(), dr["主帐号"].ToString(), dr["主帐号"].ToString(), filepath), Application.StartupPath + "\\sqldebug.log", false);
                // The null-DataSet case returns the same text it puts in errmsg, after writing the
                // row's ids, including 操作类型, to sqldebug.log in the startup folder.
                errmsg = "下载0,未下载";
                return "下载0,未下载";
            }
        }
    }
}
