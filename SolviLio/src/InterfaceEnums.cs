/*
 * Endpoint keys resolved by InterfaceInfo.GetUrl, and item states numbered from 1.
 */
namespace SolviLio
{
    /// <summary>
    /// 接口地址
    /// </summary>
    public enum InterfaceUrl
    {
        订单分页,
        订单列表,
        订单详细,
        订单发货,
        商品列表,
        商品详细,
        上下架,
        更新库存
    }
    /// <summary>
    /// 商品状态
    /// </summary>
    public enum ItemOPType
    {
        /// <summary>
        /// Numbering starts at 1, so 删除的商品 is 10.
        /// </summary>
        出售中 = 1,
        仓库中,
        我下架的,
        定期下架的,
        等待上架,
        定时上架,
        从未上架,
        售完的,
        等待处理,
        删除的商品
    }
}
