/*
 * Reads pending electronic-invoice rows through a stored procedure, and writes processing results
 * back by copying them into a new log table that a second stored procedure then reads.
 * WriteElectronicInvoiceLog runs three steps in order. DataTableCreatedb builds and runs a CREATE
 * TABLE from the DataTable's columns, and DataBulkCopy then loads the rows by column position.
 * Only when both succeed is the update procedure called with the table name. Failures are reported
 * through the out error string rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using DortaRo;
using DortaRo.Common;

namespace DortaRo.ElectronicInvoice
{
   public class ElectronicInvoiceExcuteSql
    {

        /// <summary>
        /// Err carries either the procedure's own error text or an exception message; on an
        /// exception the DataSet created first, which is empty, is returned.
        /// </summary>
        public static DataSet GetData(string connection, string dbname, string shopid,out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();
            Err = null;
            try
            {
                MIDETORConnection con = ExcuteSql.InitCon(connection, webUrl);

                // A non-null webUrl routes the connection through that URL with IsVm set; both
                // public methods set up the connection this way.
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }


                SqlParameter sqlpara1 = new SqlParameter { ParameterName = "@操作员", Value = dbname };
                // @操作员 and @dbname both come from dbname, and @dbname gets a trailing dot, so
                // "shopdb" is passed as "shopdb.".
                SqlParameter sqlpara2 = new SqlParameter { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter sqlpara3 = new SqlParameter { ParameterName = "@shoptype", Value = shopid };
                SqlParameter sqlpara4 = new SqlParameter { ParameterName = "@version", Value = SysInfo.Version };

                ds = con.ExcuteSpDataSet("midetor..Pr_T接口_发票_读取待开具阿里电子发票", out Err, new SqlParameter[] { sqlpara1, sqlpara2, sqlpara3, sqlpara4 });
            }
            catch (Exception e) { Err = e.Message; }
            return ds;

        }

        public static void WriteElectronicInvoiceLog(string connection, string dbname, string shopid, out string Err, DataTable dataTable, string runbatch, string webUrl = null)
        {

            // The batch is appended to a fixed prefix inside brackets, with any ']' doubled, so
            // batch "b1]x" gives logs..[开具电子发票b1]]x]; a null batch leaves just the prefix.
            string table = "logs..[开具电子发票" + (runbatch == null ? null : runbatch.Replace("]", "]]")) + "]";

            Err = null;
            try
            {
                // The table must exist and be filled before the update procedure runs, since that
                // procedure receives its name; a failed step leaves its message in Err and skips
                // the later steps.
                bool is_success = DataTableCreatedb(connection, dataTable, table, out Err);
                if (is_success)
                {
                    string r;

                    r = DataBulkCopy(connection, dataTable, table, out Err);
                    if (r == "success")
                    {


                        try
                        {

                            MIDETORConnection con = ExcuteSql.InitCon(connection, webUrl);

                            if (webUrl != null)
                            {
                                con.WebUrl = webUrl;
                                con.IsVm = true;
                            }

                            SqlParameter sqlpara1 = new SqlParameter { ParameterName = "@操作员", Value = dbname };
                            SqlParameter sqlpara2 = new SqlParameter { ParameterName = "@dbname", Value = dbname + "." };
                            SqlParameter sqlpara3 = new SqlParameter { ParameterName = "@shoptype", Value = shopid };
                            SqlParameter sqlpara4 = new SqlParameter { ParameterName = "@version", Value = SysInfo.Version };
                            SqlParameter sqlpara5 = new SqlParameter { ParameterName = "@table1", Value = table };

                            DataSet ds = con.ExcuteSpDataSet("midetor..Pr_T接口_发票_更新待开具阿里电子发票结果", out Err, new SqlParameter[] { sqlpara1, sqlpara2, sqlpara3, sqlpara4, sqlpara5 }); ;
                        }
                        catch (Exception e) { Err = e.Message; }

                    }

                }
            }
            catch (Exception e) { Err = e.Message; }

        }

        /// <summary>
        /// 数据导入
        /// </summary>
        /// <param name="con">数据库连接字符串</param>
        /// <param name="mydtbill">要入的datatable</param>
        /// <param name="dbtabname">入到哪个表,绝对路径</param>
        /// <param name="err">错误返回</param>
        /// <returns>导入成功返回"success",否则返回"fail"</returns>
        public static string DataBulkCopy(string con, DataTable mydtbill, string dbtabname, out string err)
        {
            // A null table fails before any connection is opened, and err says why.
            if (mydtbill == null)
            {
                err = "请设置需要导入的数据源\r\n datatable=null";
                return "fail";
            }


            try
            {
                string b = con;

                // 写入数据
                using (SqlBulkCopy sqlbulkcopy = new SqlBulkCopy(b))
                {
                    // dbtabname is used as given, so it must be the full bracketed name, like the
                    // one built in WriteElectronicInvoiceLog.
                    sqlbulkcopy.DestinationTableName = dbtabname;
                    //列名数量相同
                    int cc = mydtbill.Columns.Count;
                    // Source column i goes to destination column i regardless of names, so the
                    // target must list its columns in the DataTable's order, as DataTableCreatedb
                    // creates them.
                    for (int i = 0; i < cc; i++)
                    {
                        sqlbulkcopy.ColumnMappings.Add(i, i);
                    }

                    sqlbulkcopy.WriteToServer(mydtbill);

                    sqlbulkcopy.Close();
                }

                err = "";
                return "success";
            }
            catch (Exception ex)
            {
                // err gets the message plus the stack trace; WriteElectronicInvoiceLog only
                // compares the returned word with "success".
                err = ex.Message + ex.StackTrace;
                return "fail";

            }
        }       /// <summary> 
                /// 导入数据的时候ation新建一个临时表     
                /// </summary> 
                /// <returns>创建成功返回"True"</returns> 
                /// <param name="ConnectionString">数据库连接字符串</param>
                /// <param name="mydt1">datatable,字段和类型都从这个datatable获取</param>
                /// <param name="tabtemp">临时表名,带前缀,从wfp查询的表名</param>
                /// <param name="err"></param>
                /// <returns></returns>
		public static bool DataTableCreatedb(string ConnectionString, DataTable mydt1,string tabtemp, out string err)
        {
            // With no name given, one is generated from the time to 0.1 ms (yyMMddHHmmssffff) plus
            // a random four-digit number from 0000 to 9999, so two calls in the same instant still
            // differ in most cases.
            Random objrandom = new Random();

            if (string.IsNullOrEmpty(tabtemp))
            {
                tabtemp = string.Format("logs..[开具电子发票_{0:yyMMddHHmmssffff}{1:0000}]", DateTime.Now, objrandom.Next(10000));

            }
            StringBuilder sb = new StringBuilder("create table " + tabtemp + "(");
            for (int i = 0; i < mydt1.Columns.Count; i++)
            {
                // A column named memo, in any letter case, becomes text; this check runs before
                // the type switch.
                if (string.Compare(mydt1.Columns[i].ColumnName, "memo", true) == 0)
                {
                    sb.AppendLine("[" + mydt1.Columns[i].ColumnName.Replace("]", "]]") + "] text,");
                    continue;
                }
                // Types map by their CLR name, e.g. Int32 → int, Decimal → money, Byte[] → image,
                // and unknown types fall back to varchar(max) like strings. Each column name is
                // bracketed with any ']' doubled.
                switch (mydt1.Columns[i].DataType.Name.ToLower())
                {
                    case "string":
                        sb.AppendLine("[" + mydt1.Columns[i].ColumnName.Replace("]", "]]") + "] [varchar](max),");
                        break;
                    case "int32":
                        sb.AppendLine("[" + mydt1.Columns[i].ColumnName.Replace("]", "]]") + "] int,");
                        break;
                    case "int16":
                        sb.AppendLine("[" + mydt1.Columns[i].ColumnName.Replace("]", "]]") + "] smallint,");
                        break;
                    case "int64":
                        sb.AppendLine("[" + mydt1.Columns[i].ColumnName.Replace("]", "]]") + "] bigint,");
                        break;
                    case "byte[]":
                        sb.AppendLine("[" + mydt1.Columns[i].ColumnName.Replace("]", "]]") + "] image,");
                        break;
                    case "double":
                        sb.AppendLine("[" + mydt1.Columns[i].ColumnName.Replace("]", "]]") + "] float,");
                        break;
                    case "boolean":
                        sb.AppendLine("[" + mydt1.Columns[i].ColumnName.Replace("]", "]]") + "] bit,");
                        break;
                    case "datetime":
                        sb.AppendLine("[" + mydt1.Columns[i].ColumnName.Replace("]", "]]") + "] DateTime,");
                        break;
                    case "decimal":
                        sb.AppendLine("[" + mydt1.Columns[i].ColumnName.Replace("]", "]]") + "] money,");
                        break;
                    default:
                        sb.AppendLine("[" + mydt1.Columns[i].ColumnName.Replace("]", "]]") + "] [varchar](max),");
                        break;
                }
            }
            sb.Remove(sb.Length - 1, 1);
            sb.AppendLine(")");
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    conn.Open();
                    SqlCommand sqlcom = new SqlCommand();
                    sqlcom.Connection = conn;
                    sqlcom.CommandText = sb.ToString();
                    // ExecuteReader runs the DDL; any SQL error lands in the catch, and the method
                    // returns false with the message and stack trace in err.
                    sqlcom.ExecuteReader();
                    sqlcom = null;

                }
                err = "";
                return true;
            }
            catch (Exception ex)
            {
                err = ex.Message + ex.StackTrace;
                return false;
            }
        }


    }


}
