/*
 * Provides an empty DataTable named DeliveryLog whose 32 columns hold identifiers, carrier and
 * service fields, and the raw request and responses of a delivery call.
 */
using System.Collections.Generic;
using System.Data;

namespace DortaRo.OPClass.DeliveryLog
{
    /// <summary>
    /// 发货日志表类
    /// </summary>
    public class DeliveryLogSchema
    {
        /// <summary>
        /// 得到表结构
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDeliveryLogDataTable()
        {
            // A fresh table is built on every call, so each caller can fill and change its own
            // copy.
            DataTable table1 = new DataTable("DeliveryLog");

            // Every column is created by name only, so each one takes the DataColumn default type
            // of string; rows are filled and read as text.
            table1.Columns.AddRange(new DataColumn[] 
            {
                
           new DataColumn("objid"),
            new DataColumn("sysid"),
            new DataColumn("tid"),
            new DataColumn("KeyStr"),
            new DataColumn("operation"),
            new DataColumn("step"),
            new DataColumn("runbatch"),
            new DataColumn("out_sid"),
            new DataColumn("company_code"),
            new DataColumn("company_name"),
            new DataColumn("deal_id"),
            new DataColumn("sub_tid"),
            new DataColumn("isZiOrder"),
            new DataColumn("warpCount"),
            new DataColumn("canWarpCount"),
            new DataColumn("meiLiShuoId"),
            new DataColumn("jianHangId"),
            new DataColumn("isServer"),
            new DataColumn("serCode"),
            new DataColumn("serName"),
            new DataColumn("serType"),
            new DataColumn("express"),
            new DataColumn("LogdicsName"),
            new DataColumn("LogdicsCode"),
            new DataColumn("LogdicsType"),
            new DataColumn("LogdicsPhone"),
            new DataColumn("serIsVirtual"),
            new DataColumn("LogdicsIsVirtual"),
            new DataColumn("requeststr"), 
            new DataColumn("deliveryresult"),
            new DataColumn("responeStr"),
            new DataColumn("originalResponeStr")});

            return table1;
        }
    }
}
