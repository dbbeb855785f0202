/*
 * A plain data holder for the order master table WFPUSER_T0102, adding to PublicBaseModel one
 * property per column over a private field, with no validation or change notification. Most string
 * fields start as "", most decimals and ints start at 0, and dates start null. A group near the
 * end has no initializers, so those fields start null. rowver is a non-nullable 64-bit value
 * starting at 0.
 */
using System;

namespace TALVENO.MODEL
{

    /// <summary>
    //订单主表[WFPUSER_T0102]
    /// </summary>
    public class WFPUSER_T0102Model : PublicBaseModel
    {
        /// <summary>
        /// Empty constructor; every default comes from the field initializers.
        /// </summary>
        public WFPUSER_T0102Model()
        { }

        /// <summary>
        /// String fields from here on start as "" rather than null, so a fresh model can be read
        /// with string methods without a null check. Assigning null still stores and returns null.
        /// </summary>
        private string _ec0139 = "";
        public string EC0139
        {
            set { _ec0139 = value; }
            get { return _ec0139; }
        }
		
		private string _ac0001 = "";
        public string AC0001
        {
            set { _ac0001 = value; }
            get { return _ac0001; }
        }
		
		private string _ac0002 = "";
        public string AC0002
        {
            set { _ac0002 = value; }
            get { return _ac0002; }
        }
		
		private string _ac0003 = "";
        public string AC0003
        {
            set { _ac0003 = value; }
            get { return _ac0003; }
        }
		
		private string _ac0004 = "";
        public string AC0004
        {
            set { _ac0004 = value; }
            get { return _ac0004; }
        }
		
		private string _ec0514 = "";
        public string EC0514
        {
            set { _ec0514 = value; }
            get { return _ec0514; }
        }
		
		/// <summary>
		/// A nullable decimal that starts at 0, so an untouched value reads 0 and HasValue is true
		/// until null is assigned.
		/// </summary>
		private decimal? _tm0029 = 0;
        public decimal? TM0029
        {
            set { _tm0029 = value; }
            get { return _tm0029; }
        }
		
		private string _ec0505 = "";
        public string EC0505
        {
            set { _ec0505 = value; }
            get { return _ec0505; }
        }
		
		private string _ec0516 = "";
        public string EC0516
        {
            set { _ec0516 = value; }
            get { return _ec0516; }
        }
		
		private string _ec0143 = "";
        public string EC0143
        {
            set { _ec0143 = value; }
            get { return _ec0143; }
        }
		
		private string _ac0006 = "";
        public string AC0006
        {
            set { _ac0006 = value; }
            get { return _ac0006; }
        }
		
		private string _ac0007 = "";
        public string AC0007
        {
            set { _ac0007 = value; }
            get { return _ac0007; }
        }
		
		private string _ac0008 = "";
        public string AC0008
        {
            set { _ac0008 = value; }
            get { return _ac0008; }
        }
		
		private string _ac0009 = "";
        public string AC0009
        {
            set { _ac0009 = value; }
            get { return _ac0009; }
        }
		
		/// <summary>
		/// AM0001 starts at 0, like TM0029.
		/// </summary>
		private decimal? _am0001 = 0;
        public decimal? AM0001
        {
            set { _am0001 = value; }
            get { return _am0001; }
        }
		
		/// <summary>
		/// AM0002 starts at 0 as well.
		/// </summary>
		private decimal? _am0002 = 0;
        public decimal? AM0002
        {
            set { _am0002 = value; }
            get { return _am0002; }
        }
		
		private string _ad0501 = "";
        public string AD0501
        {
            set { _ad0501 = value; }
            get { return _ad0501; }
        }
		
		private string _ec0150 = "";
        public string EC0150
        {
            set { _ec0150 = value; }
            get { return _ec0150; }
        }
		
		private string _ec0521 = "";
        public string EC0521
        {
            set { _ec0521 = value; }
            get { return _ec0521; }
        }
		
		private string _ac0544 = "";
        public string AC0544
        {
            set { _ac0544 = value; }
            get { return _ac0544; }
        }
		
		private string _ac0545 = "";
        public string AC0545
        {
            set { _ac0545 = value; }
            get { return _ac0545; }
        }
		
		private string _ac0546 = "";
        public string AC0546
        {
            set { _ac0546 = value; }
            get { return _ac0546; }
        }
		
		/// <summary>
		/// AC547, AC548 and AC549 start as "" like the other string fields.
		/// </summary>
		private string _ac547 = "";
        public string AC547
        {
            set { _ac547 = value; }
            get { return _ac547; }
        }
		
		private string _ac548 = "";
        public string AC548
        {
            set { _ac548 = value; }
            get { return _ac548; }
        }
		
		private string _ac549 = "";
        public string AC549
        {
            set { _ac549 = value; }
            get { return _ac549; }
        }
		
		private string _ad0528 = "";
        public string AD0528
        {
            set { _ad0528 = value; }
            get { return _ad0528; }
        }
		
		private string _ad0529 = "";
        public string AD0529
        {
            set { _ad0529 = value; }
            get { return _ad0529; }
        }
		
		private string _ed0996 = "";
        public string ED0996
        {
            set { _ed0996 = value; }
            get { return _ed0996; }
        }
		
		private string _ed0995 = "";
        public string ED0995
        {
            set { _ed0995 = value; }
            get { return _ed0995; }
        }
		
		private string _ad0530 = "";
        public string AD0530
        {
            set { _ad0530 = value; }
            get { return _ad0530; }
        }
		
		private string _ad0532 = "";
        public string AD0532
        {
            set { _ad0532 = value; }
            get { return _ad0532; }
        }
		
		/// <summary>
		/// Date fields start null, so "not set" stays distinct from any real date; read them
		/// through HasValue or GetValueOrDefault.
		/// </summary>
		private DateTime? _eq0725 = null;
        public DateTime? EQ0725
        {
            set { _eq0725 = value; }
            get { return _eq0725; }
        }
		
		/// <summary>
		/// AQ2043 starts null like EQ0725.
		/// </summary>
		private DateTime? _aq2043 = null;
        public DateTime? AQ2043
        {
            set { _aq2043 = value; }
            get { return _aq2043; }
        }
		
		private string _ac0020 = "";
        public string AC0020
        {
            set { _ac0020 = value; }
            get { return _ac0020; }
        }
		
		private string _ac0021 = "";
        public string AC0021
        {
            set { _ac0021 = value; }
            get { return _ac0021; }
        }
		
		private string _ac0562 = "";
        public string AC0562
        {
            set { _ac0562 = value; }
            get { return _ac0562; }
        }
		
		private string _ec0711 = "";
        public string EC0711
        {
            set { _ec0711 = value; }
            get { return _ec0711; }
        }
		
		private string _ed1000 = "";
        public string ED1000
        {
            set { _ed1000 = value; }
            get { return _ed1000; }
        }
		
		/// <summary>
		/// AQ2044 starts null.
		/// </summary>
		private DateTime? _aq2044 = null;
        public DateTime? AQ2044
        {
            set { _aq2044 = value; }
            get { return _aq2044; }
        }
		
		private string _ac0570 = "";
        public string AC0570
        {
            set { _ac0570 = value; }
            get { return _ac0570; }
        }
		
		/// <summary>
		/// AQ2503, AQ2505 and AQ2506 all start null.
		/// </summary>
		private DateTime? _aq2503 = null;
        public DateTime? AQ2503
        {
            set { _aq2503 = value; }
            get { return _aq2503; }
        }
		
		private DateTime? _aq2505 = null;
        public DateTime? AQ2505
        {
            set { _aq2505 = value; }
            get { return _aq2505; }
        }
		
		private DateTime? _aq2506 = null;
        public DateTime? AQ2506
        {
            set { _aq2506 = value; }
            get { return _aq2506; }
        }
		
		/// <summary>
		/// EI0918 has no initializer, so unlike AI2506 and AI2507 below it starts null rather than
		/// 0.
		/// </summary>
		private int? _ei0918;
        public int? EI0918
        {
            set { _ei0918 = value; }
            get { return _ei0918; }
        }
		
		/// <summary>
		/// AI2506 starts at 0, so HasValue is true on a new model.
		/// </summary>
		private int? _ai2506 = 0;
        public int? AI2506
        {
            set { _ai2506 = value; }
            get { return _ai2506; }
        }
		
		/// <summary>
		/// AI2507 starts at 0.
		/// </summary>
		private int? _ai2507 = 0;
        public int? AI2507
        {
            set { _ai2507 = value; }
            get { return _ai2507; }
        }
		
		/// <summary>
		/// AM2508 starts at 0.
		/// </summary>
		private decimal? _am2508 = 0;
        public decimal? AM2508
        {
            set { _am2508 = value; }
            get { return _am2508; }
        }
		
		private string _ac2508 = "";
        public string AC2508
        {
            set { _ac2508 = value; }
            get { return _ac2508; }
        }

        /// <summary>
        /// HD0105 starts as "".
        /// </summary>
        private string _hd0105 = "";
        public string HD0105
        {
            set { _hd0105 = value; }
            get { return _hd0105; }
        }
		
		/// <summary>
		/// AM0050 starts at 0.
		/// </summary>
		private decimal? _am0050 = 0;
        public decimal? AM0050
        {
            set { _am0050 = value; }
            get { return _am0050; }
        }
		
		private string _ad0552 = "";
        public string AD0552
        {
            set { _ad0552 = value; }
            get { return _ad0552; }
        }
		
		/// <summary>
		/// EM0963 starts at 0.
		/// </summary>
		private decimal? _em0963 = 0;
        public decimal? EM0963
        {
            set { _em0963 = value; }
            get { return _em0963; }
        }
		
		/// <summary>
		/// TC0096 and TC0149 through TC0157 start as "".
		/// </summary>
		private string _tc0096 = "";
        public string TC0096
        {
            set { _tc0096 = value; }
            get { return _tc0096; }
        }
		
		private string _tc0149 = "";
        public string TC0149
        {
            set { _tc0149 = value; }
            get { return _tc0149; }
        }
		
		private string _tc0150 = "";
        public string TC0150
        {
            set { _tc0150 = value; }
            get { return _tc0150; }
        }
		
		private string _tc0151 = "";
        public string TC0151
        {
            set { _tc0151 = value; }
            get { return _tc0151; }
        }
		
		private string _tc0152 = "";
        public string TC0152
        {
            set { _tc0152 = value; }
            get { return _tc0152; }
        }
		
		private string _tc0153 = "";
        public string TC0153
        {
            set { _tc0153 = value; }
            get { return _tc0153; }
        }
		
		private string _tc0154 = "";
        public string TC0154
        {
            set { _tc0154 = value; }
            get { return _tc0154; }
        }
		
		private string _tc0155 = "";
        public string TC0155
        {
            set { _tc0155 = value; }
            get { return _tc0155; }
        }
		
		private string _tc0156 = "";
        public string TC0156
        {
            set { _tc0156 = value; }
            get { return _tc0156; }
        }
		
		private string _tc0157 = "";
        public string TC0157
        {
            set { _tc0157 = value; }
            get { return _tc0157; }
        }
		
		private string _ac0034 = "";
        public string AC0034
        {
            set { _ac0034 = value; }
            get { return _ac0034; }
        }
		
		/// <summary>
		/// ECPWD starts as "" like the strings above and is stored and returned exactly as set.
		/// </summary>
		private string _ecpwd = "";
        public string ECPWD
        {
            set { _ecpwd = value; }
            get { return _ecpwd; }
        }
		
		/// <summary>
		/// From here on the fields have no initializers, so a fresh model gives null for them, not
		/// 0 or "". Code that treats "" and null alike should check both.
		/// </summary>
		private int? _ti0015;
        public int? TI0015
        {
            set { _ti0015 = value; }
            get { return _ti0015; }
        }
		
		/// <summary>
		/// TM0035 starts null, unlike TM0029, which starts at 0.
		/// </summary>
		private decimal? _tm0035;
        public decimal? TM0035
        {
            set { _tm0035 = value; }
            get { return _tm0035; }
        }
		
		/// <summary>
		/// AM0075 starts null, unlike AM0001 and AM0002.
		/// </summary>
		private decimal? _am0075;
        public decimal? AM0075
        {
            set { _am0075 = value; }
            get { return _am0075; }
        }
		
		/// <summary>
		/// TC0345, TC0346 and TC0347 start null rather than "".
		/// </summary>
		private string _tc0345;
        public string TC0345
        {
            set { _tc0345 = value; }
            get { return _tc0345; }
        }
		
		private string _tc0346;
        public string TC0346
        {
            set { _tc0346 = value; }
            get { return _tc0346; }
        }
		
		private string _tc0347;
        public string TC0347
        {
            set { _tc0347 = value; }
            get { return _tc0347; }
        }
		
		/// <summary>
		/// TI0104 starts null.
		/// </summary>
		private int? _ti0104;
        public int? TI0104
        {
            set { _ti0104 = value; }
            get { return _ti0104; }
        }
		
		/// <summary>
		/// TB0051 has three states: null when never set, true and false.
		/// </summary>
		private bool? _tb0051;
        public bool? TB0051
        {
            set { _tb0051 = value; }
            get { return _tb0051; }
        }
		
		/// <summary>
		/// EC0136 starts null, unlike EC0139 and the other EC string fields above.
		/// </summary>
		private string _ec0136;
        public string EC0136
        {
            set { _ec0136 = value; }
            get { return _ec0136; }
        }
		
		/// <summary>
		/// QQ is a nullable decimal that starts null.
		/// </summary>
		private decimal? _qq;
        public decimal? QQ
        {
            set { _qq = value; }
            get { return _qq; }
        }

        /// <summary>
        /// rowver is a plain Int64, so it cannot be null and reads 0 until assigned.
        /// </summary>
        private Int64 _rowver;
        public Int64 rowver
        {
            get { return _rowver; }
            set { _rowver = value; }
        }
    }
}
