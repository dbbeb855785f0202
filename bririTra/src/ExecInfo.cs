/*
 * Plain holder for a shop's identifier, execution info, interval and timer start.
 */
using DortaRo;
using System.Windows.Forms;

namespace bririTra
{
    class ExecInfo
    {
        public string shopId;//店铺名称
        public string shopInfo;//Excu正执行的店铺
        public int split;
        public string startTime;//计时器开始时间
    }
}
