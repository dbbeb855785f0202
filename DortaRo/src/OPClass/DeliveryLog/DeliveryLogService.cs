/*
 * Builds one delivery-log row from a shipped-order row. Most values are copied column by column
 * under new names. The row also gets a summary KeyStr, the run's operation, batch and result code,
 * and the request and response texts cut to a length limit. Source columns that are absent become
 * empty strings.
 */
using System;
using System.Data;
using System.Linq;
using DortaRo.Common.Helper;

namespace DortaRo.OPClass.DeliveryLog
{
    /// <summary>
    /// 发货日志服务对象
    /// </summary>
    public class DeliveryLogService
    {
        /// <summary>
        /// 获取发货日志DataRow
        /// </summary>
        /// <param name="deliveryLogDataTable"></param>
        /// <param name="shippedDataRow"></param>
        /// <param name="opType"></param>
        /// <param name="runbatch"></param>
        /// <param name="resultCode"></param>
        /// <returns></returns>
        public static DataRow GetDeliveryLogRow(DataTable deliveryLogDataTable, DataRow shippedDataRow, string opType, string runbatch, int resultCode, string strRequest, string strResponse, string strOriginalResponse)
        {
            // NewRow gives a row with the table's schema that is not yet in the table; the caller
            // has to add it to Rows.
            DataRow deliveryLogRow = deliveryLogDataTable.NewRow();
            // deliveryLogDataTable must have every column written below, since setting a missing
            // column throws.
            deliveryLogRow["objid"] = getDataRowCellValue(shippedDataRow, "objid");
            deliveryLogRow["warpCount"] = getDataRowCellValue(shippedDataRow, "订单包裹数量");
            deliveryLogRow["canWarpCount"] = getDataRowCellValue(shippedDataRow, "订单可发包裹数量");
            deliveryLogRow["meiLiShuoId"] = getDataRowCellValue(shippedDataRow, "美丽说编号");
            deliveryLogRow["jianHangId"] = getDataRowCellValue(shippedDataRow, "建行物流编号");
            deliveryLogRow["isServer"] = getDataRowCellValue(shippedDataRow, "是否有服务类产品");
            string strisSerrver = "0";
            strisSerrver = getDataRowCellValue(shippedDataRow, "是否有服务类产品");
            // The isServer value set above is replaced below: any casing of "true" becomes "1",
            // while other values, such as "False" or an empty string, are stored unchanged.
            if (strisSerrver.ToLower() == "true")
                strisSerrver = "1";
            deliveryLogRow["isServer"] = strisSerrver;
            deliveryLogRow["serCode"] = getDataRowCellValue(shippedDataRow, "安装服务商代码");
            deliveryLogRow["serName"] = getDataRowCellValue(shippedDataRow, "安装服务商名称");
            deliveryLogRow["serType"] = getDataRowCellValue(shippedDataRow, "安装服务类型");
            deliveryLogRow["serIsVirtual"] = getDataRowCellValue(shippedDataRow, "安装服务商自有物流");
            deliveryLogRow["express"] = getDataRowCellValue(shippedDataRow, "家装快递公司名称");
            deliveryLogRow["LogdicsName"] = getDataRowCellValue(shippedDataRow, "物流服务商名称");
            deliveryLogRow["LogdicsCode"] = getDataRowCellValue(shippedDataRow, "物流服务商代码");
            deliveryLogRow["LogdicsType"] = getDataRowCellValue(shippedDataRow, "物流服务商类型");
            deliveryLogRow["LogdicsPhone"] = getDataRowCellValue(shippedDataRow, "物流联系电话");
            deliveryLogRow["LogdicsIsVirtual"] = getDataRowCellValue(shippedDataRow, "物流服务商自有物流");
            deliveryLogRow["deal_id"] = getDataRowCellValue(shippedDataRow, "交易编号");
            deliveryLogRow["tid"] = getDataRowCellValue(shippedDataRow, "原始编号");
            deliveryLogRow["out_sid"] = getDataRowCellValue(shippedDataRow, "快递单号");
            deliveryLogRow["sysid"] = getDataRowCellValue(shippedDataRow, "系统编号");
            // step is always the fixed text 订单发货中, not a source column.
            deliveryLogRow["step"] = "订单发货中";
            deliveryLogRow["company_code"] = getDataRowCellValue(shippedDataRow, "btnid");
            deliveryLogRow["company_name"] = getDataRowCellValue(shippedDataRow, "快递公司");
            deliveryLogRow["sub_tid"] = getDataRowCellValue(shippedDataRow, "子订单列表");
            deliveryLogRow["isZiOrder"] = getDataRowCellValue(shippedDataRow, "是否子订单发货");
            // The summary reads back the values just stored, so a missing source column shows as
            // an empty field in KeyStr.
            string str = string.Format("交易编号{0},原始编号{1},快递公司{2},快递公司代码{3},运单号{4},系统编号{5}",
            deliveryLogRow["deal_id"], deliveryLogRow["tid"], deliveryLogRow["company_name"], deliveryLogRow["company_code"], deliveryLogRow["out_sid"], deliveryLogRow["sysid"]);
            deliveryLogRow["KeyStr"] = str;
            deliveryLogRow["operation"] = opType;
            deliveryLogRow["runbatch"] = runbatch;
            // resultCode is an int stored as is, so the deliveryresult column's type has to accept
            // it.
            deliveryLogRow["deliveryresult"] = resultCode;
            // The request, response and original response texts go through
            // StringHelper.SubStringByByteLength with a limit of 1500 before they are stored.
            string strSubRequestStr = StringHelper.SubStringByByteLength(strRequest, 1500);
            string strSubResponeStr = StringHelper.SubStringByByteLength(strResponse, 1500);
            deliveryLogRow["requeststr"] = strSubRequestStr;
            deliveryLogRow["responeStr"] = strSubResponeStr;
            deliveryLogRow["originalResponeStr"] = StringHelper.SubStringByByteLength(strOriginalResponse, 1500);
            return deliveryLogRow;
        }

        private static string getDataRowCellValue(DataRow shippedDataRow, string colName)
        {
            if (shippedDataRow.Table.Columns.Contains(colName))
            {
                // A DBNull cell turns into an empty string through ToString, the same result as a
                // missing column.
                return shippedDataRow[colName].ToString();
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
