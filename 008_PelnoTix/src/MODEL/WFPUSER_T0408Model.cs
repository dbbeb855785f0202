/*
 * Adds two values to the inherited detail-line model: a nullable total and a text describing a
 * data error, both plain stored properties with no checks.
 */
using System.ComponentModel;//描述反射相关类

namespace PelnoTix.MODEL
{
    /// 模型层
    public class WFPUSER_T0408Model : TALVENO.MODEL.WFPUSER_T0408Model
    {
        private decimal? _sumPrice;
        /// <summary>
        /// Holds the error text and stays null until something is assigned.
        /// </summary>
        private string _IsDataErr;

        /// <summary>
        /// 合计
        /// </summary>
        public decimal? SumPrice
        {
            get { return this._sumPrice; }
            set
            {
                this._sumPrice = value;
            }
        }

        /// <summary>
        /// 代表是否有错误的数据:条形码无效、库存不足、折扣过小、单价输入过小等数据错误时，通过此字段报送错误信息。
        /// </summary>
        public string IsDataErr
        {
            get { return this._IsDataErr; }
            set
            {
                this._IsDataErr = value;
            }
        }
    }

}
