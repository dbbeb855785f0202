using System.Data;

namespace DortaRo.Interface.AfterSales
{
    /// <summary>
    /// Contract for reviewing refunds in bulk: takes the shop account row and a table of stored
    /// refunds, and returns the review results as a table.
    /// </summary>
    public interface IRefundsReview
    {
        #region 退款审核
        /// <summary>
        /// 退款审核
        /// </summary>
        /// <param name="shopDataRow">店铺账号表数据行</param>
        /// <param name="dtlist">要审核的历史退款数据</param>
        /// <returns>退款审核结果</returns>
        DataTable RefundReview(DataRow shopDataRow, DataTable dtlist);
        #endregion
    }

    /// <summary>
    /// Confirms a single return or exchange for one data row of the given shop, and returns the
    /// outcome as a table.
    /// </summary>
    public interface IGoodsAgree
    {
        #region 退换货确认
        /// <summary>
        /// 退换货确认
        /// </summary>
        /// <param name="shopDataRow">店铺账号表数据行</param>
        /// <param name="dataRow">数据行</param>
        /// <returns>退货确认结果</returns>
        DataTable AgreeReturn(DataRow shopDataRow, DataRow dataRow);
        #endregion
    }

    /// <summary>
    /// Refuses one refund; the image bytes are sent along with the refusal.
    /// </summary>
    public interface IRefundsRefuse
    {
        #region 拒绝退款
        /// <summary>
        /// 拒绝退款
        /// </summary>
        /// <param name="shopDataRow">店铺账号表数据行</param>
        /// <param name="dataRow">数据行</param>
        /// <param name="image">拒绝附带图片</param>
        /// <returns>拒绝退款结果</returns>
        DataTable Refusedrefund(DataRow shopDataRow, DataRow dataRow, byte[] image);
        #endregion
    }

    /// <summary>
    /// Agrees to refunds for a whole table of rows at once, using the given authorization code.
    /// </summary>
    public interface IRefundsAgree
    {
        #region 同意维权
        /// <summary>
        /// 同意维权
        /// </summary>
        /// <param name="shopDataRow">店铺账号表数据行</param>
        /// <param name="dtlist">数据表</param>
        /// <param name="code">授权码</param>
        DataTable Agreerefund(DataRow shopDataRow,DataTable dtlist,string code);
        #endregion
    }

    /// <summary>
    /// Counterpart of IRefundsRefuse for returns: refuses one return for one row, with an attached
    /// image.
    /// </summary>
    public interface IGoodsRefuse
    {
        #region 退换货拒绝
        /// <summary>
        /// 退货拒绝
        /// </summary>
        DataTable RefuseReturn(DataRow shopDataRow, DataRow dataRow, byte[] image);
        #endregion

    }
}
