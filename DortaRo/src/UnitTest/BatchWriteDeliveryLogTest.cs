/*
 * Builds a sample delivery-log table and feeds it to DataHelper.GetCreateTableSql.
 * getDeliveryLogDataTable starts from the schema returned by DeliveryLogSchema and adds five rows
 * with different ids, results and text values. getShopDataRow builds a detached row with the three
 * columns that VMBaseMIDETOR.ExecLogWrite reads from RunMsg.Dr.
 */
using System.Text;
using System.Data;

namespace DortaRo.UnitTest
{
    /// <summary>
    /// The class has no base type or attributes, so its methods run only when something calls them
    /// directly.
    /// </summary>
    public class BatchWriteDeliveryLogTest
    {
        public void TestBatchWriteLogs()
        {
            // The returned StringBuilder is kept only in a local and nothing is checked on it, so
            // the call just exercises SQL generation over the five-row table.
            System.Text.StringBuilder strSql = Common.DataHelper.GetCreateTableSql(getDeliveryLogDataTable(), "sfff", "sss", "0", null, true);
        }

        /// <summary>
        /// 组织dataTable数据
        /// </summary>
        /// <returns></returns>
        private DataTable getDeliveryLogDataTable()
        {
            // Every column name used below must exist in this schema, because the DataRow indexer
            // throws for an unknown column.
            DataTable deliveryLogDT = DortaRo.OPClass.DeliveryLog.DeliveryLogSchema.GetDeliveryLogDataTable();

            // Each row is created from the table's schema and only counts once Rows.Add is called.
            DataRow Dr = deliveryLogDT.NewRow();
            // Each row's sysid starts or ends with a different punctuation mark ($, #, *, a
            // full-width parenthesis, a closing parenthesis), so the generated SQL text carries
            // all of them.
            Dr["sysid"] = "$sssfsfsf";
            Dr["tid"] = "123";
            // deliveryresult takes the values 1, 2, 5, 3 and 3 across the five rows, so two rows
            // share a result code.
            Dr["deliveryresult"] = 1;
            Dr["requeststr"] = "request............";
            Dr["responeStr"] = "response............";
            Dr["KeyStr"] = "哈哈哈哈哈哈和";
            Dr["operation"] = "批量发货";
            Dr["step"] = "发货中";
            Dr["out_sid"] = "快递单号";
            Dr["company_code"] = "YTO";
            Dr["company_name"] = "圆通快递";
            Dr["deal_id"] = "deal_id";
            deliveryLogDT.Rows.Add(Dr);

            DataRow dr = deliveryLogDT.NewRow();
            dr["sysid"] = "#sysid";
            dr["tid"] = "456";
            dr["deliveryresult"] = 2;
            dr["requeststr"] = "request......SSS.....";
            dr["responeStr"] = "response......SSS......";
            dr["KeyStr"] = "我我我我";
            dr["operation"] = "批量发货";
            dr["step"] = "发货中";
            dr["out_sid"] = "快递单号2";
            dr["company_code"] = "ZTO";
            dr["company_name"] = "申通快递";
            dr["deal_id"] = "deal_id2";
            deliveryLogDT.Rows.Add(dr);

            DataRow dr1 = deliveryLogDT.NewRow();
            dr1["sysid"] = "*sysid";
            dr1["tid"] = "789";
            dr1["deliveryresult"] = 5;
            dr1["requeststr"] = "request......AAA.....";
            dr1["responeStr"] = "response......BBB......";
            dr1["KeyStr"] = "你你您";
            dr1["operation"] = "批量发货";
            dr1["step"] = "发货中";
            dr1["out_sid"] = "快递单号3";
            dr1["company_code"] = "STO";
            dr1["company_name"] = "顺丰快递";
            dr1["deal_id"] = "deal_id3";
            deliveryLogDT.Rows.Add(dr1);

            DataRow dr2 = deliveryLogDT.NewRow();
            // The last two rows use plain ASCII in KeyStr and operation, while the first three use
            // Chinese text.
            dr2["sysid"] = "（sysid";
            dr2["tid"] = "000";
            dr2["deliveryresult"] = 3;
            dr2["requeststr"] = "request......CCC.....";
            dr2["responeStr"] = "response......DDD......";
            dr2["KeyStr"] = "ttt";
            dr2["operation"] = "eee";
            dr2["step"] = "发货中";
            dr2["out_sid"] = "快递单号4";
            dr2["company_code"] = "STO";
            dr2["company_name"] = "顺丰快递";
            dr2["deal_id"] = "deal_id4";
            deliveryLogDT.Rows.Add(dr2);

            DataRow dr3 = deliveryLogDT.NewRow();
            dr3["sysid"] = "sysid)";
            dr3["tid"] = "111";
            dr3["deliveryresult"] = 3;
            dr3["requeststr"] = "request......EEE.....";
            dr3["responeStr"] = "response......FFF......";
            dr3["KeyStr"] = "ggg";
            dr3["operation"] = "www";
            dr3["step"] = "发货中";
            dr3["out_sid"] = "快递单号5";
            dr3["company_code"] = "STO";
            dr3["company_name"] = "顺丰快递";
            dr3["deal_id"] = "deal_id5";
            deliveryLogDT.Rows.Add(dr3);

            // Returns the table with five rows added in insertion order: tids 123, 456, 789, 000,
            // 111.
            return deliveryLogDT;
        }

        /// <summary>
        /// 获取测试用的shopDataRow
        /// </summary>
        /// <returns></returns>
        private DataRow getShopDataRow()
        {
            // Columns are added without a type, so each one defaults to string.
            DataTable shopDataTable = new DataTable();
            shopDataTable.Columns.Add("主帐号");
            shopDataTable.Columns.Add("店铺编号");
            shopDataTable.Columns.Add("平台类型");

            // The row is created from the table's schema but never added to its Rows, so it stays
            // detached yet can still be read by column name, which is how ExecLogWrite reads
            // RunMsg.Dr.
            DataRow dataRow = shopDataTable.NewRow();
            dataRow["主帐号"] = "zendazo_a00002";
            dataRow["店铺编号"] = "1";
            dataRow["平台类型"] = "淘宝";
            return dataRow;
        }
    }
}
