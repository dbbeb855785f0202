/*
 * Data access methods for order printing. Each method packs its arguments into the inherited parm
 * collection, may attach a dataset through the inherited updata field, and then runs a work table
 * named by the caller through the base class. Most methods add the logged-in user under the key
 * WFPUSER and return what MIDETOR_SYS_ExeWTSelectSQLOut gives back. SelectOrderListByParm is the
 * one method that parses a packed parameter string and catches its own errors, storing the message
 * in the inherited err field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVENO.Server.DAL;
using System.Data;

namespace QualeNo.Server.DAL
{
    /// <summary>
    ///	MIDETOR_ODDT数据访问类。
    /// </summary>
    public class WFPUSER_T0404ServerDAL : DataConnectionServerDAL
    {
        /// <summary>
        /// 打印订单批次处理
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="dsList"></param>
        /// <returns></returns>
        public DataSet SelectPrintOrderReady(string WorkTableName, DataSet dsUpList, string type, string selecttype)
        {
            parm.Add("WFPUSER", TALVENO.Helper.EdbPublic.loginuser);
            parm.Add("类型", type);
            parm.Add("查询类型", selecttype);
            updata = dsUpList;
            return base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
        }
        /// <summary>
        /// 标记汇总打印成功
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="dsList"></param>
        /// <returns></returns>
        public DataSet SelectSummaryPreview(string WorkTableName)
        {
            // No parameters or dataset are set here, so the work table runs with whatever parm and
            // updata already hold on this instance.
            return base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
        }

        /// <summary>
        /// 快递单播种打印预览
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="dsUpList"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet ExternalPrint(string WorkTableName, DataSet dsUpList)
        {
            parm.Add("WFPUSER", TALVENO.Helper.EdbPublic.loginuser);
            updata = dsUpList;
            return base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
        }
        /// <summary>
        /// 打印状态标记
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="dtOrder"></param>
        /// <param name="tyep"></param>
        /// <param name="ip"></param>
        public DataSet UpdatePrintStatus(string WorkTableName, string type, string ip, DataSet dsUpList)
        {
            parm.Add("WFPUSER", TALVENO.Helper.EdbPublic.loginuser);
            parm.Add("标记类型", type);
            parm.Add("IP地址", ip);
            updata = dsUpList;
            return base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
        }

        /// <summary>
        /// 共用打印数据的 查询及更新 方法
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="MyParma"></param>
        /// <param name="dsUpList"></param>
        /// <returns></returns>
        public DataSet CommonMethodForSelectOrUpdate(string WorkTableName, Dictionary<string, string> MyParma, DataSet dsUpList)
        {
            DataSet ds = new DataSet();
            // The caller's dictionary replaces parm outright instead of being merged into it.
            // Entries added earlier on this instance are therefore not passed, and the base call
            // reads this same dictionary object.
            parm = MyParma;
            updata = dsUpList;
            ds = base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
            return ds;
        }

        /// <summary>
        /// 修改订单号下的快递单单号
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="orderNum"></param>
        /// <param name="ExpressNum"></param>
        /// <returns></returns>
        public DataSet UpdateExpressNum(string WorkTableName, string orderNum, string ExpressNum)
        {
            // Unlike most methods here, this one sends no WFPUSER entry and leaves updata
            // untouched.
            parm.Add("订单编号", orderNum);
            parm.Add("快递单号", ExpressNum);
            DataSet ds = base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
            return ds;
        }

        /// <summary>
        /// (出入库单通用)修改内部便签
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="OrderNumber">订单号</param>
        /// <param name="OldNotesTxt">内部便签旧信息</param>
        /// <param name="InternalNotesTxt">内部便签信息</param>
        public void UpdateInternalNotesByOrderNumber(string WorkTableName, string OrderNumber, string OldNotesTxt, string InternalNotesTxt)
        {
            parm.Add("WFPUSER", TALVENO.Helper.EdbPublic.loginuser);
            parm.Add("订单编号", OrderNumber);
            parm.Add("旧便签内容", OldNotesTxt);
            parm.Add("新内部便签", InternalNotesTxt);
            // This call goes through WTSelectDataSet rather than MIDETOR_SYS_ExeWTSelectSQLOut,
            // and the method returns nothing to its caller.
            base.WTSelectDataSet(WorkTableName);
        }
        /// <summary>
        /// 集中打单
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="dstUp"></param>
        /// <param name="isUpdate"></param>
        /// <returns></returns>
        public DataSet CalculateSingleNumber(string isUpdate, string WorkTableName, DataSet dstUp)
        {
            parm.Add("WFPUSER", TALVENO.Helper.EdbPublic.loginuser);
            // isUpdate is sent as given, without any check of its value.
            parm.Add("是否更新", isUpdate);
            updata = dstUp;
            DataSet ds = base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
            return ds;
        }
        /// <summary>
        /// 查询订单列表（订单打印）
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="parm1"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataSet SelectOrderListByParm(string WorkTableName, string parm1, DataTable dt)
        {
            DataSet ds = new DataSet();

            // A table without columns gets a string 订单编号 column, so the dataset sent as updata
            // always has at least that column; a table that already has columns is left as it is.
            if (dt.Columns.Count < 1)
            {
                DataColumn col = new DataColumn();
                col.ColumnName = "订单编号";
                dt.Columns.Add(col);
            }
            // This Add sits before the try block, so a table that already belongs to another
            // DataSet makes it throw to the caller.
            ds.Tables.Add(dt);

            DataSet source = new DataSet();
            try
            {
                // parm1 packs key-value pairs separated by [##], each written as key,value and
                // optionally quoted. For example, "'仓库','A'[##]'状态','1,2'" gives 仓库=A and 状态=1,2.
                string tempPar = parm1.Replace("[##]","╬");
                string[] args = tempPar.Split('╬');
                foreach (string t in args)
                {
                    if (t != "")
                    {
                        // Every single quote is removed, including any inside the value.
                        string str = t.Replace("'", "");
                        string[] word = str.Split(',');
                        // With more than one comma, the pieces after the key are joined again with
                        // commas, so only the first comma separates key from value. A segment with
                        // no comma adds its text as a key with an empty value.
                        if (word.Length == 2)
                            parm.Add(word[0], word[1]);
                        else
                        {
                            string data = "";
                            for (int i = 1; i < word.Length; i++)
                            {
                                if (i < word.Length - 1)
                                    data += word[i] + ",";
                                else
                                    data += word[i];
                            }
                            parm.Add(word[0], data);
                        }
                    }
                }
                parm.Add("版本", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Replace(".", ""));
                updata = ds;
                source = base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
            }
            catch (Exception ex)
            {
                // On any exception the message is kept in err and the empty source dataset is
                // returned; parameters added before the failure stay in parm.
                err = "查询订单列表 异常：" + ex.Message;
            }
            return source;
        }
        /// <summary>
        /// 集中打单 汇总预览
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="dstUp"></param>
        /// <returns></returns>
        public DataSet CalculateIntoSingleNumberPreview(string WorkTableName, DataSet dsUpList)
        {
            parm.Add("WFPUSER", TALVENO.Helper.EdbPublic.loginuser);
            updata = dsUpList;
            return base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
        }
        /// <summary>
        /// 查询订单汇总
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="dsUpList"></param>
        /// <param name="ck"></param>
        /// <returns></returns>
        public DataSet SelectSummary(string WorkTableName, DataSet dsUpList, string ck)
        {
            parm.Add("WFPUSER", TALVENO.Helper.EdbPublic.loginuser);
            parm.Add("仓库", ck);
            updata = dsUpList;
            return base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
        }
        /// <summary>
        /// 完成修改备注单状态
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="dsUpList"></param>
        /// <returns></returns>
        public DataSet UpdateAD0006(string WorkTableName, DataSet dsUpList)
        {
            parm.Add("WFPUSER", TALVENO.Helper.EdbPublic.loginuser);
            updata = dsUpList;
            return base.MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);
        }
    }
}
