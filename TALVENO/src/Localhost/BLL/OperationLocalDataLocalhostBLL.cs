/*
 * Business layer over OperationLocalDataLocalhostDAL for the local database. Each method forwards
 * to one DAL instance, and some wrap the result in a new DataSet. Synchronization replaces local
 * rows by calling DeleteRow and then InsertRow with the same key column, or by clearing the whole
 * table before inserting. InsertRow and DeleteRow fix the key to "rowver". The parameterless
 * OptimizationDb takes its flag from the server-side synchronization class.
 */
using System;
using System.Data;
using System.Media;
using System.Web;
using System.Windows.Forms;
using TALVENO.Helper;
using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
    public class  OperationLocalDataLocalhostBLL
    {
       /// <summary>
       /// A single DAL instance per BLL object, shared by every method.
       /// </summary>
       OperationLocalDataLocalhostDAL localorder = new OperationLocalDataLocalhostDAL();
        /// <summary>
        /// 根据传入的表结构创建表
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="mytb1"></param>
        public void SetTable(string tablename, DataTable mytb1)
        {
            // The DAL derives a column table from mytb1 through GetServerTableColumns. SetTable
            // receives that result, not mytb1 itself.
            DataTable dt = localorder.GetServerTableColumns(mytb1);
            localorder.SetTable(tablename, dt);
        }

        #region 查询数据
        /// <summary>
        /// 根据数据表名称获取最近的rowver,返回dataset
        /// </summary>
        /// <param name="tablename"></param>
        public DataSet GetRowver(string tablename)
        {
            DataTable dt = localorder.GetRowver(tablename);
            DataSet ds = new DataSet();
            // A DataTable can belong to only one DataSet, so this Add throws if the DAL's table
            // already has one.
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// 根据数据表名称获取最近的rowver,返回dataset
        /// </summary>
        /// <param name="tablename"></param>
        public DataSet GetMaxRowverDataSet(string tablename)
        {
            string rowver = GetMaxRowver(tablename);
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add("rowver", typeof(string));
            // An empty or null rowver gives a table that has the rowver column and zero rows.
            if (!string.IsNullOrEmpty(rowver))
                dt.Rows.Add(new object[] { rowver });
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// 根据数据表名称获取最近的rowver
        /// </summary>
        /// <param name="tablename"></param>
        public string GetMaxRowver(string tablename)
        {
            return localorder.GetMaxRowver(tablename);
        }

        /// <summary>
        /// 本地数据表同步
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="mytb1"></param>
        public void SynchronousData(string tablename, DataTable mytb1, string key)
        {
            //先根据传入的数据表和表名删除本地的指定表数据
            localorder.DeleteRow(tablename, mytb1, key);
            //再插入相应的记录
            localorder.InsertRow(tablename, mytb1, key);
        }

        /// <summary>
        /// 本地数据表同步
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="mytb1"></param>
        public void SynchronousDataAll(string tablename, DataTable mytb1, string key)
        {
            //先删除本地指定表的全部数据
            localorder.DeleteAllLocalDataByTableName(tablename);
            //再插入相应的记录
            localorder.InsertRow(tablename, mytb1, key);
        }

        public void UpdateDataSourceByObjid(string tablename, DataSet ds, string key)
        {
            //先插入再删除，因为删除时有可能需要客户端掉回去，如果删除先执行那一旦需要要掉回去的话，前台就马上需要重新读取一次本地数据源，这样就比较繁琐
            //先根据传入的数据表和表名删除本地的指定表数据
            localorder.DeleteRow(tablename, ds.Tables[1], key);
            //再插入相应的记录
            localorder.InsertRow(tablename, ds.Tables[1], key);
            //删除ds中第一个表中包含的数据
            localorder.DeleteRowByObjid(tablename, ds, key);
        }

        /// <summary>
        /// 增加数据
        /// </summary>
        public void InsertRow(string tablename, DataTable mytb1)
        {
            // The fixed "rowver" key here replaces the key argument that the SynchronousData
            // methods take.
            localorder.InsertRow(tablename, mytb1, "rowver");
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="mytb1"></param>
        public void DeleteRow(string tablename, DataTable mytb1)
        {
            localorder.DeleteRow(tablename, mytb1, "rowver");
        }

        /// <summary>
        /// 检验数据库的数据完整性 是否完整返回true,否则返回false
        /// </summary>
        /// <returns></returns>
        public bool DataIntegrity()
        {
            bool IsAllDataIntegrity = false;
            DataTable dt = localorder.DataIntegrity();
            if (dt.Rows.Count > 0)
            {
                // True only when the query returns a row whose first column converts to 74. No
                // rows gives false, and a DBNull in that column makes Convert throw.
                if (Convert.ToInt32(dt.Rows[0][0]) == 74)
                {
                    IsAllDataIntegrity = true;
                }
            }

            return IsAllDataIntegrity;
        }

        /// <summary>
        /// 优化数据库
        /// </summary>
        /// <param name="IsKhqx"></param>
        public void OptimizationDb(bool IsKhqx)
        {
            localorder.OptimizationDb(IsKhqx);
        }

        /// <summary>
        /// 优化数据库 (customer indexes when the account uses customer rights)
        /// </summary>
        public void OptimizationDb()
        {
            OptimizationDb(TALVENO.Server.BLL.SynchronizationDataServerBLL.IsKhqx);
        }
        #endregion
    }
}
