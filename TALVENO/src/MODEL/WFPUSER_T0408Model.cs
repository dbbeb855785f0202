/*
 * Plain data holder for one order-detail line. Every property maps to its own private field with
 * no validation or derived values. Reference and nullable fields start as null, while non-nullable
 * decimal, int and bool fields start at 0 or false, so unset amounts read as 0 and unset optional
 * values read as null. WFPUSER_T0408LocalhostBLL reads these properties to build its display table
 * and computes the line amount from EI0734, TM0030 and AM0100. All three are non-nullable, so that
 * product never involves a null.
 */
using System;


namespace TALVENO.MODEL
{
    public class WFPUSER_T0408Model : PublicBaseModel
    {
        #region

        /// <summary>
        /// Fields keep short codes whose meanings are noted beside them. Each property below reuses
        /// the same code in upper case.
        /// </summary>
        private string _ac0018 = null;//变更后订单编码
        private string _tc0013 = null;//变更后产品明细编码
        private string _ac0016 = null;//产品编码
        private string _ec0155 = null;//产品名称
        private string _ec0123 = null;//规格
        private string _td0502 = null;//品牌
        private string _ac2037 = null;//条码
        /// <summary>
        /// Non-nullable amounts default to 0, so arithmetic on an unset model yields 0 rather than
        /// null.
        /// </summary>
        private decimal _am0008 = 0;//数量
        private decimal _am0009 = 0;//赠送数
        private string _ac2038 = null;//仓库编码
        private bool? _eb0700 = null;//是否样机
        private bool? _ab0006 = null;//是否变更
        private string _tc0087 = null;//变更后订单价格明细
        private int? _ti0029 = null;//企业编码
        private int? _ti0030 = null;//是否直销
        private bool? _tb0017 = null;//是否特价中
        /// <summary>
        /// Unlike EI0734, this count is nullable and stays null until it is set.
        /// </summary>
        private int? _ai0033 = null;//赠品数量
        private int? _ai0020 = null;//城市编码
        private int? _ai0021 = null;//区域编码
        private int? _ai0032 = null;//门店编码
        private string _ai0030 = null;//仓库信息
        /// <summary>
        /// Nullable, so an unset price stays null; the BLL writes it to its 成本价 column as it is.
        /// </summary>
        private decimal? _am0025 = null;//q零售价
        private decimal _am0024 = 0;//q市场价
        private decimal _am0100 = 0;//单品优惠
        private decimal _tm0037 = 0;//加权平均优惠
        private decimal? _am0040 = null;//成本价
        private decimal _tm0030 = 0;//等级价
        private decimal? _am0022 = null;//价格
        private decimal _tm0034 = 0;//实际价
        private string _ac0534 = null;//图片
        private string _ec0128 = null;//重量
        private DateTime? _eq0147 = null;//明细有效截至时间
        private decimal? _ad0001 = null;//数据保存编码
        private decimal? _am0001 = null;//数据保存价格
        private string _tc0027 = null;//商品等级优惠
        private string _tc0108 = null;//厂家优惠
        private string _tc0264 = null;//商品等级优惠
        private string _tc0003 = null;//便携赠送
        private string _tc0148 = null;//缩略图
        private string _ac0013 = null;//明细编码
        private string _ac0550 = null;//星级=》属性
        private string _ac0551 = null;//LOGO=》属性1
        private string _ac0574 = null;//主图缩略图=》属性2
        private DateTime? _aq2520 = null;//时间=>属性3
        private int? _ti0108 = null;//数字=>属性4
        private int? _ai0520 = null;//数字=>属性5
        private int? _ti0109 = null;//数字=>属性6>外层0，套装组1，赠品组 2，套装组赠品3
        private string _tc0067 = null;//图片集
        #endregion

        /// <summary>
        /// Leaves every field at its declared default.
        /// </summary>
        public WFPUSER_T0408Model()
        {
        }

        #region GET SET

        public string AC0018
        {
            set { _ac0018 = value; }
            get { return _ac0018; }
        }

        public string TC0013
        {
            set { _tc0013 = value; }
            get { return _tc0013; }
        }

        public string AC0016
        {
            set { _ac0016 = value; }
            get { return _ac0016; }
        }

        public string EC0155
        {
            set { _ec0155 = value; }
            get { return _ec0155; }
        }

        public string EC0123
        {
            set { _ec0123 = value; }
            get { return _ec0123; }
        }

        public string TD0502
        {
            set { _td0502 = value; }
            get { return _td0502; }
        }

        public string AC0534
        {

            // Returns early when the value is unchanged. This is the only setter here with that
            // check, and it has no other effect.
            set
            {
                if (_ac0534 == value) return;
                _ac0534 = value;
            }
            get { return _ac0534; }
        }

        public string AC2037
        {
            set { _ac2037 = value; }
            get { return _ac2037; }
        }

        /// <summary>
        /// bool.Parse of "False" gives false, the same value as the default.
        /// </summary>
        private bool _ab0002 = bool.Parse( false.ToString());
        public bool AB0002
        {
            set { _ab0002 = value; }
            get { return _ab0002; }
        }


        public decimal AM0008
        {
            set { _am0008 = value; }
            get { return _am0008; }
        }

        public decimal AM0009
        {
            set { _am0009 = value; }
            get { return _am0009; }
        }

        public string AC2038
        {
            set { _ac2038 = value; }
            get { return _ac2038; }
        }

        public bool? EB0700
        {
            set { _eb0700 = value; }
            get { return _eb0700; }
        }

        public bool? AB0006
        {
            set { _ab0006 = value; }
            get { return _ab0006; }
        }

        public string TC0087
        {
            set { _tc0087 = value; }
            get { return _tc0087; }
        }

        public int? TI0029
        {
            set { _ti0029 = value; }
            get { return _ti0029; }
        }

        public int? TI0030
        {
            set { _ti0030 = value; }
            get { return _ti0030; }
        }

        public bool? TB0017
        {
            set { _tb0017 = value; }
            get { return _tb0017; }
        }

        public int? AI0033
        {
            set { _ai0033 = value; }
            get { return _ai0033; }
        }

        /// <summary>
        /// Declared beside its property rather than in the field region. The BLL puts this value in
        /// its 订货数量 column and multiplies it into 金额, rather than using AM0008.
        /// </summary>
        private int _ei0734 = 0;
        public int EI0734
        {
            set { _ei0734 = value; }
            get { return _ei0734; }
        }

        private int _ai0013 = 0;
        public int AI0013
        {
            set { _ai0013 = value; }
            get { return _ai0013; }
        }

        public int? AI0020
        {
            set { _ai0020 = value; }
            get { return _ai0020; }
        }

        public int? AI0021
        {
            set { _ai0021 = value; }
            get { return _ai0021; }
        }

        public int? AI0032
        {
            set { _ai0032 = value; }
            get { return _ai0032; }
        }

        public string AI0030
        {
            set { _ai0030 = value; }
            get { return _ai0030; }
        }

        public decimal? AM0025
        {
            set { _am0025 = value; }
            get { return _am0025; }
        }

        public decimal AM0024
        {
            set { _am0024 = value; }
            get { return _am0024; }
        }

        /// <summary>
        /// Subtracted per unit from TM0030 in the BLL's 金额 value: with TM0030 at 100 and AM0100 at
        /// 10, each unit counts as 90.
        /// </summary>
        public decimal AM0100
        {
            set { _am0100 = value; }
            get { return _am0100; }
        }

        public decimal TM0037
        {
            set { _tm0037 = value; }
            get { return _tm0037; }
        }

        public decimal? AM0040
        {
            set { _am0040 = value; }
            get { return _am0040; }
        }

        /// <summary>
        /// Non-nullable, so the BLL's price difference is always defined, and an unset value counts
        /// as 0.
        /// </summary>
        public decimal TM0030
        {
            set { _tm0030 = value; }
            get { return _tm0030; }
        }

        public decimal? AM0022
        {
            set { _am0022 = value; }
            get { return _am0022; }
        }

        public decimal TM0034
        {
            set { _tm0034 = value; }
            get { return _tm0034; }
        }

        public string EC0128
        {
            set { _ec0128 = value; }
            get { return _ec0128; }
        }

        /// <summary>
        /// A nullable date with no comparison against the current time made in this class.
        /// </summary>
        public DateTime? EQ0147
        {
            set { _eq0147 = value; }
            get { return _eq0147; }
        }


        /// <summary>
        /// A nullable decimal that the BLL writes into its 重量 column, while the string EC0128 is
        /// not used there.
        /// </summary>
        public decimal? AD0001
        {
            set { _ad0001 = value; }
            get { return _ad0001; }
        }

        public decimal? AM0001
        {
            set { _am0001 = value; }
            get { return _am0001; }
        }

        public string TC0027
        {
            set { _tc0027 = value; }
            get { return _tc0027; }
        }

        public string TC0108
        {
            set { _tc0108 = value; }
            get { return _tc0108; }
        }

        public string TC0264
        {
            set { _tc0264 = value; }
            get { return _tc0264; }
        }

        public string TC0003
        {
            set { _tc0003 = value; }
            get { return _tc0003; }
        }

        public string TC0148
        {
            set { _tc0148 = value; }
            get { return _tc0148; }
        }

        public string AC0013
        {
            set { _ac0013 = value; }
            get { return _ac0013; }
        }

        public string AC0550
        {
            set { _ac0550 = value; }
            get { return _ac0550; }
        }

        public string AC0551
        {
            set { _ac0551 = value; }
            get { return _ac0551; }
        }

        public string AC0574
        {
            set { _ac0574 = value; }
            get { return _ac0574; }
        }

        public DateTime? AQ2520
        {
            set { _aq2520 = value; }
            get { return _aq2520; }
        }

        public int? TI0108
        {
            set { _ti0108 = value; }
            get { return _ti0108; }
        }

        public int? AI0520
        {
            set { _ai0520 = value; }
            get { return _ai0520; }
        }

        /// <summary>
        /// The setter accepts any int or null, since no range check is made against the group codes
        /// noted on the field.
        /// </summary>
        public int? TI0109
        {
            set { _ti0109 = value; }
            get { return _ti0109; }
        }

        /// <summary>
        /// Stored as a single string with no splitting or parsing in this class.
        /// </summary>
        public string TC0067
        {
            set { _tc0067 = value; }
            get { return _tc0067; }
        }
        #endregion


    }
}
