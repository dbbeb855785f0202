/*
 * Lists item states by numeric code, from on sale (0) to off shelf for a violation (6).
 */
namespace ElraTec
{
    public enum ItemOPType
    {//0出售中，1手动放入仓库，2自动从仓库上架，3,下架且售完，4,库存宝贝，5,被标记支自动放入仓库，6,违规无法上架
        Onsale = 0, instock_never_on_shelf = 1, instock_regular_shelved = 2, instock_sold_out = 3, instock_off_shelf = 4, 
        instock_for_shelved = 5, instock_violation_off_shelf = 6
    }
}
