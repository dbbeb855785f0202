/*
 * Holds the values of one form as plain settable properties: strings that start empty, numbers and
 * flags that start at zero or false, dates that start null, a T0408 collection aid and a
 * DataTable. Nothing is loaded, checked or worked out here. Callers assign values and read them
 * back. Ten numeric setters raise the SetValue event after they store the new value, so a
 * subscriber can react to amount changes. A caller raises Refresh by calling refresh(). The AB0003
 * setter also copies its value into AB0004, so that pair stays in step unless AB0004 is set on its
 * own afterwards.
 */
using System;
using System.Data;
using TALVENO.ModelAid;



namespace TALVENO.MODEL
{
    /// <summary>
    /// BUS040401_理賠基本資料Form
    /// </summary>
    public class WFPUSER_T0404Model : PublicBaseModel
    {
        /// <summary>
        /// 當且表格欄位值發生時變化
        /// </summary>
        public event ChangeEvent SetValue;
        /// <summary>
        /// Raised only through refresh(), never by a property setter, so a subscriber is notified
        /// only when some caller asks for it. Like SetValue it is invoked with no arguments, so
        /// handlers must read the current values back from this model.
        /// </summary>
        public event ChangeEvent Refresh;

        /// <summary>
        /// The backing field _am0002 is declared further down with the other fields and starts as
        /// an empty string, so reading this before any assignment gives "" rather than null.
        /// </summary>
        public string AM0002
        {
            get { return _am0002; }
            set { _am0002 = value; }
        }


        /// <summary>
        /// Only stores the flag: nothing in this class reads _isCheckPwd or reacts when it changes.
        /// It starts false, and the setter raises no event.
        /// </summary>
        public bool IsCheckPwd
        {
            get { return _isCheckPwd; }
            set { _isCheckPwd = value; }
        }
        /// <summary>
        /// Invokes every handler attached to Refresh, synchronously and in the order they were
        /// attached. With no handlers attached the call does nothing, because the event field is
        /// null until the first subscription and invoking null would throw a
        /// NullReferenceException.
        /// </summary>
        public void refresh()
        {
            if (Refresh != null) Refresh();
        }

        #region Part1 - Declaration & Initialization

        /// <summary>
        /// Created when the model is constructed, so T0408 never returns null unless a caller
        /// assigns null through the setter.
        /// </summary>
        WFPUSER_T0408CollectionModelAid _t0408 = new WFPUSER_T0408CollectionModelAid();

        /// <summary>
        /// The setter replaces the whole collection object rather than merging into it, and it
        /// raises no event. Code that kept a reference to the old collection will not see later
        /// changes made to the new one.
        /// </summary>
        public TALVENO.ModelAid.WFPUSER_T0408CollectionModelAid T0408
        {
            get { return _t0408; }
            set { _t0408 = value; }
        }


        /// <summary>
        /// String fields start as "" rather than null, so callers can concatenate or compare them
        /// before any assignment. A caller can still store null explicitly, because the setters
        /// accept any value.
        /// </summary>
        string _ac0016 = "";

        public string AC0016
        {
            get { return _ac0016; }
            set { _ac0016 = value; }
        }

        /// <summary>
        /// Backs the AM0002 property declared near the top of the class. It was placed here among
        /// the other string fields, so this is where it gets its default.
        /// </summary>
        string _am0002 = "";

        string _ac0018 = "";

        public string AC0018
        {
            get { return _ac0018; }
            set { _ac0018 = value; }
        }
            string _ac0010 = "";
    
        public string AC0010
        {
            get { return _ac0010; }
            set { _ac0010 = value; }
        }
            string _ec0151 = "";
    
        public string EC0151
        {
            get { return _ec0151; }
            set { _ec0151 = value; }
        }
            string _tc0348 = "";
    
        public string TC0348
        {
            get { return _tc0348; }
            set { _tc0348 = value; }
        }
            string _tc0108 = "";
    
        public string TC0108
        {
            get { return _tc0108; }
            set { _tc0108 = value; }
        }
            string _tc0109 = "";
    
        public string TC0109
        {
            get { return _tc0109; }
            set { _tc0109 = value; }
        }
            string _hc0042 = "";
    
        public string HC0042
        {
            get { return _hc0042; }
            set { _hc0042 = value; }
        }
            string _tc0031 = "";
    
        public string TC0031
        {
            get { return _tc0031; }
            set { _tc0031 = value; }
        }
            string _ad0527 = "";
    
        public string AD0527
        {
            get { return _ad0527; }
            set { _ad0527 = value; }
        }
            string _ac0543 = "";
    
        public string AC0543
        {
            get { return _ac0543; }
            set { _ac0543 = value; }
        }
            string _ac0565 = "";
    
        public string AC0565
        {
            get { return _ac0565; }
            set { _ac0565 = value; }
        }
            string _ad0545 = "";
    
        public string AD0545
        {
            get { return _ad0545; }
            set { _ad0545 = value; }
        }
            string _ac0020 = "";
    
        public string AC0020
        {
            get { return _ac0020; }
            set { _ac0020 = value; }
        }
            string _tc0186 = "";
    
        public string TC0186
        {
            get { return _tc0186; }
            set { _tc0186 = value; }
        }
            string _ec0514 = "";
    
        public string EC0514
        {
            get { return _ec0514; }
            set { _ec0514 = value; }
        }
            string _ec0141 = "";
    
        public string EC0141
        {
            get { return _ec0141; }
            set { _ec0141 = value; }
        }
            string _ed1000 = "";
    
        public string ED1000
        {
            get { return _ed1000; }
            set { _ed1000 = value; }
        }
            string _ec0142 = "";
    
        public string EC0142
        {
            get { return _ec0142; }
            set { _ec0142 = value; }
        }
            string _ec0516 = "";
    
        public string EC0516
        {
            get { return _ec0516; }
            set { _ec0516 = value; }
        }
            string _ec0521 = "";
    
        public string EC0521
        {
            get { return _ec0521; }
            set { _ec0521 = value; }
        }
            /// <summary>
            /// Plain bool, so unlike its companion _ab0004 it can never hold null. It starts false,
            /// the same as _ab0004.
            /// </summary>
            bool _ab0003 = false;
    
        public bool AB0003
        {
            get { return _ab0003; }
            // Writes AB0003 first and then copies it into AB0004. For example, setting AB0003 =
            // true leaves both true, and setting it back to false leaves both false. The copy goes
            // one way only: assigning AB0004 later, even to null, does not change AB0003. Any
            // value set on AB0004 beforehand is overwritten.
            set 
            { 
                _ab0003 = value;
                _ab0004 = _ab0003;
            }
        }
            string _ec0981 = "";
    
        public string EC0981
        {
            get { return _ec0981; }
            set { _ec0981 = value; }
        }
            /// <summary>
            /// Nullable, and starts false so that it matches the default of _ab0003. It is also
            /// written by the AB0003 setter, so its value depends on which of the two was assigned
            /// last.
            /// </summary>
            bool? _ab0004 = false;
    
        /// <summary>
        /// Setting this directly does not feed back into AB0003. After AB0003 = true followed by
        /// AB0004 = null, AB0003 still reads true and AB0004 reads null.
        /// </summary>
        public bool? AB0004
        {
            get { return _ab0004; }
            set { _ab0004 = value; }
        }
            string _tc0262 = "";
    
        public string TC0262
        {
            get { return _tc0262; }
            set { _tc0262 = value; }
        }
            string _ed1011 = "";
    
        public string ED1011
        {
            get { return _ed1011; }
            set { _ed1011 = value; }
        }
            string _tc0035 = "";
    
        public string TC0035
        {
            get { return _tc0035; }
            set { _tc0035 = value; }
        }
        /// <summary>
        /// Non-nullable, so this amount reads 0 until assigned and can never be null.
        /// </summary>
        decimal _em0945 = 0;
        /// <summary>
        /// The field is stored before SetValue fires, so a handler that reads EM0945 sees the new
        /// value. The event fires on every assignment, even an unchanged one: setting 5 twice
        /// raises it twice.
        /// </summary>
        public decimal EM0945 { get { return _em0945; } set { _em0945 = value; if (SetValue != null) SetValue(); } }
        /// <summary>
        /// Nullable amounts start at 0 rather than null, so "no value" and zero can be told apart
        /// only after a caller assigns null explicitly. This one raises no event when assigned.
        /// </summary>
        decimal? _em0974 = 0;
        public decimal? EM0974 { get { return _em0974; } set { _em0974 = value; } }
        decimal _am0030 = 0;
        /// <summary>
        /// Raises SetValue on every assignment, the same way as EM0945.
        /// </summary>
        public decimal AM0030 { get { return _am0030; } set { _am0030 = value; if (SetValue != null) SetValue(); } }
        decimal _am0060 = 0;
        /// <summary>
        /// Raises SetValue on every assignment, the same way as EM0945.
        /// </summary>
        public decimal AM0060 { get { return _am0060; } set { _am0060 = value; if (SetValue != null) SetValue(); } }

        decimal _em0934 = 0;
        /// <summary>
        /// Non-nullable like the amounts around it, but its setter raises no event, so assigning it
        /// alone does not notify SetValue subscribers.
        /// </summary>
        public decimal EM0934 { get { return _em0934; } set { _em0934 = value; } }
        decimal? _am0023 = 0;
        public decimal? AM0023 { get { return _am0023; } set { _am0023 = value; } }
        decimal? _am0031 = 0;
        public decimal? AM0031 { get { return _am0031; } set { _am0031 = value; } }
        decimal _tm0034 = 0;
        /// <summary>
        /// Raises SetValue on every assignment. Of the TM amounts, only this one, TM0021 and TM0067
        /// do so.
        /// </summary>
        public decimal TM0034 { get { return _tm0034; } set { _tm0034 = value; if (SetValue != null) SetValue(); } }
        decimal? _am0005 = 0;
        public decimal? AM0005 { get { return _am0005; } set { _am0005 = value; } }
        decimal? _tm0033 = 0;
        public decimal? TM0033 { get { return _tm0033; } set { _tm0033 = value; } }
        /// <summary>
        /// Nullable flags such as this one start at false rather than null.
        /// </summary>
        bool? _ab0005 = false;
        public bool? AB0005 { get { return _ab0005; } set { _ab0005 = value; } }
        /// <summary>
        /// Nullable integers start at 0 rather than null and raise no event when assigned.
        /// </summary>
        int? _ti0023 = 0;
        public int? TI0023 { get { return _ti0023; } set { _ti0023 = value; } }
        decimal? _am0050 = 0;
        public decimal? AM0050 { get { return _am0050; } set { _am0050 = value; } }
        decimal? _am0001 = 0;
        public decimal? AM0001 { get { return _am0001; } set { _am0001 = value; } }
        decimal? _am0041 = 0;
        public decimal? AM0041 { get { return _am0041; } set { _am0041 = value; } }
        decimal? _am0042 = 0;
        public decimal? AM0042 { get { return _am0042; } set { _am0042 = value; } }
            string _tc0324 = "";
    
        public string TC0324
        {
            get { return _tc0324; }
            set { _tc0324 = value; }
        }
            string _ad0006 = "";
    
        public string AD0006
        {
            get { return _ad0006; }
            set { _ad0006 = value; }
        }
            string _ad0005 = "";
    
        public string AD0005
        {
            get { return _ad0005; }
            set { _ad0005 = value; }
        }
            string _ac0027 = "";
    
        public string AC0027
        {
            get { return _ac0027; }
            set { _ac0027 = value; }
        }
        decimal _tm0021 = 0;
        /// <summary>
        /// Raises SetValue on every assignment after storing the value, while the nullable TM0020
        /// and TM0018 just below do not.
        /// </summary>
        public decimal TM0021 { get { return _tm0021; } set { _tm0021 = value; if (SetValue != null) SetValue(); } }
        decimal? _tm0020 = 0;
        public decimal? TM0020 { get { return _tm0020; } set { _tm0020 = value; } }
        decimal? _tm0018 = 0;
        public decimal? TM0018 { get { return _tm0018; } set { _tm0018 = value; } }
        decimal? _am0029 = 0;
        public decimal? AM0029 { get { return _am0029; } set { _am0029 = value; } }
        decimal? _am0022 = 0;
        /// <summary>
        /// Unlike the other nullable amounts, this one raises SetValue. Assigning null also fires
        /// the event, so a handler reading AM0022 must expect null as well as a number.
        /// </summary>
        public decimal? AM0022 { get { return _am0022; } set { _am0022 = value; if (SetValue != null) SetValue(); } }
            string _ac0022 = "";
    
        public string AC0022
        {
            get { return _ac0022; }
            set { _ac0022 = value; }
        }
        decimal? _ad0001 = 0;
        /// <summary>
        /// Decimal? despite sharing its prefix with the string AD fields, so it starts at 0 rather
        /// than "".
        /// </summary>
        public decimal? AD0001 { get { return _ad0001; } set { _ad0001 = value; } }
        decimal? _ad0007 = 0;
        public decimal? AD0007 { get { return _ad0007; } set { _ad0007 = value; } }
            string _tc0114 = "";
    
        public string TC0114
        {
            get { return _tc0114; }
            set { _tc0114 = value; }
        }
            string _tc0158 = "";
    
        public string TC0158
        {
            get { return _tc0158; }
            set { _tc0158 = value; }
        }
        int? _ti0029 = 0;
        /// <summary>
        /// Starts at 0 and raises no event.
        /// </summary>
        public int? TI0029 { get { return _ti0029; } set { _ti0029 = value; } }
            /// <summary>
            /// Plain bool with no null state, defaulting to false.
            /// </summary>
            bool _ab0008 = false;
    
        public bool AB0008
        {
            get { return _ab0008; }
            set { _ab0008 = value; }
        }
            string _ac0542 = "";
    
        public string AC0542
        {
            get { return _ac0542; }
            set { _ac0542 = value; }
        }
            string _ac0025 = "";
    
        public string AC0025
        {
            get { return _ac0025; }
            set { _ac0025 = value; }
        }
            string _tc0024 = "";
    
        public string TC0024
        {
            get { return _tc0024; }
            set { _tc0024 = value; }
        }
        /// <summary>
        /// AB0013 and AB0009 are nullable flags that start false, while AB0003 and AB0008 are plain
        /// bool.
        /// </summary>
        bool? _ab0013 = false;
        public bool? AB0013 { get { return _ab0013; } set { _ab0013 = value; } }
        bool? _ab0009 = false;
        public bool? AB0009 { get { return _ab0009; } set { _ab0009 = value; } }
            string _ad0502 = "";
    
        public string AD0502
        {
            get { return _ad0502; }
            set { _ad0502 = value; }
        }
        /// <summary>
        /// Starts at 0; assigning it does not notify SetValue subscribers.
        /// </summary>
        decimal? _tm0010 = 0;
        public decimal? TM0010 { get { return _tm0010; } set { _tm0010 = value; } }
        int? _ai0031 = 0;
        public int? AI0031 { get { return _ai0031; } set { _ai0031 = value; } }
            string _tc0082 = "";
    
        public string TC0082
        {
            get { return _tc0082; }
            set { _tc0082 = value; }
        }
        bool? _ab0010 = false;
        public bool? AB0010 { get { return _ab0010; } set { _ab0010 = value; } }
            string _ec0001 = "";
    
        public string EC0001
        {
            get { return _ec0001; }
            set { _ec0001 = value; }
        }
            string _ec0002 = "";
    
        public string EC0002
        {
            get { return _ec0002; }
            set { _ec0002 = value; }
        }
            string _tc0097 = "";
    
        public string TC0097
        {
            get { return _tc0097; }
            set { _tc0097 = value; }
        }
            string _tc0020 = "";
    
        public string TC0020
        {
            get { return _tc0020; }
            set { _tc0020 = value; }
        }
            string _td0425 = "";
    
        public string TD0425
        {
            get { return _td0425; }
            set { _td0425 = value; }
        }
            string _tc0358 = "";
    
        public string TC0358
        {
            get { return _tc0358; }
            set { _tc0358 = value; }
        }
        /// <summary>
        /// AM0078 through AM0081 are independent nullable amounts. Each starts at 0, none raises an
        /// event, and nothing here links or totals them.
        /// </summary>
        decimal? _am0078 = 0;
        public decimal? AM0078 { get { return _am0078; } set { _am0078 = value; } }
        decimal? _am0079 = 0;
        public decimal? AM0079 { get { return _am0079; } set { _am0079 = value; } }
        decimal? _am0080 = 0;
        public decimal? AM0080 { get { return _am0080; } set { _am0080 = value; } }
        decimal? _am0081 = 0;
        public decimal? AM0081 { get { return _am0081; } set { _am0081 = value; } }
            string _ad0016 = "";
    
        public string AD0016
        {
            get { return _ad0016; }
            set { _ad0016 = value; }
        }
        decimal? _am0051 = 0;
        public decimal? AM0051 { get { return _am0051; } set { _am0051 = value; } }
            string _tc0359 = "";
    
        public string TC0359
        {
            get { return _tc0359; }
            set { _tc0359 = value; }
        }
        /// <summary>
        /// Date fields start null rather than at a default date, so "not entered" reads as null
        /// until a caller assigns a value.
        /// </summary>
        DateTime? _aq2518 = null;
        public DateTime? AQ2518 { get { return _aq2518; } set { _aq2518 = value; } }
            string _tc0360 = "";
    
        public string TC0360
        {
            get { return _tc0360; }
            set { _tc0360 = value; }
        }
        /// <summary>
        /// AQ2519 and AQ2520 are separate date values with no check tying one to the other, so
        /// either may be set without the other.
        /// </summary>
        DateTime? _aq2519 = null;
        public DateTime? AQ2519 { get { return _aq2519; } set { _aq2519 = value; } }
        DateTime? _aq2520 = null;
        public DateTime? AQ2520 { get { return _aq2520; } set { _aq2520 = value; } }
            string _tc0361 = "";
    
        public string TC0361
        {
            get { return _tc0361; }
            set { _tc0361 = value; }
        }
        DateTime? _aq2521 = null;
        public DateTime? AQ2521 { get { return _aq2521; } set { _aq2521 = value; } }
            string _tc0362 = "";
    
        public string TC0362
        {
            get { return _tc0362; }
            set { _tc0362 = value; }
        }
        DateTime? _aq2522 = null;
        public DateTime? AQ2522 { get { return _aq2522; } set { _aq2522 = value; } }
        DateTime? _aq2523 = null;
        public DateTime? AQ2523 { get { return _aq2523; } set { _aq2523 = value; } }
            string _tc0363 = "";
    
        public string TC0363
        {
            get { return _tc0363; }
            set { _tc0363 = value; }
        }
            string _tc0364 = "";
    
        public string TC0364
        {
            get { return _tc0364; }
            set { _tc0364 = value; }
        }
        /// <summary>
        /// Starts null like the other dates. Nothing here enforces any order between this and the
        /// other date properties.
        /// </summary>
        DateTime? _aq2527 = null;
        public DateTime? AQ2527 { get { return _aq2527; } set { _aq2527 = value; } }
            string _tc0365 = "";
    
        public string TC0365
        {
            get { return _tc0365; }
            set { _tc0365 = value; }
        }
        DateTime? _aq2528 = null;
        public DateTime? AQ2528 { get { return _aq2528; } set { _aq2528 = value; } }
            string _tc0366 = "";
    
        public string TC0366
        {
            get { return _tc0366; }
            set { _tc0366 = value; }
        }
            string _tc0367 = "";
    
        public string TC0367
        {
            get { return _tc0367; }
            set { _tc0367 = value; }
        }
            string _ed1001 = "";
    
        public string ED1001
        {
            get { return _ed1001; }
            set { _ed1001 = value; }
        }
            string _ed1002 = "";
    
        public string ED1002
        {
            get { return _ed1002; }
            set { _ed1002 = value; }
        }
            string _ec0139 = "";
    
        public string EC0139
        {
            get { return _ec0139; }
            set { _ec0139 = value; }
        }
            string _td0421 = "";
    
        public string TD0421
        {
            get { return _td0421; }
            set { _td0421 = value; }
        }
            string _td0426 = "";
    
        public string TD0426
        {
            get { return _td0426; }
            set { _td0426 = value; }
        }
            string _ac0550 = "";
    
        public string AC0550
        {
            get { return _ac0550; }
            set { _ac0550 = value; }
        }
            string _ac0003 = "";
    
        public string AC0003
        {
            get { return _ac0003; }
            set { _ac0003 = value; }
        }
            string _ac0572 = "";
    
        public string AC0572
        {
            get { return _ac0572; }
            set { _ac0572 = value; }
        }
            string _ac0575 = "";
    
        public string AC0575
        {
            get { return _ac0575; }
            set { _ac0575 = value; }
        }
            string _ac0573 = "";
    
        public string AC0573
        {
            get { return _ac0573; }
            set { _ac0573 = value; }
        }
            string _ac0574 = "";
    
        public string AC0574
        {
            get { return _ac0574; }
            set { _ac0574 = value; }
        }
            string _ac0578 = "";
    
        public string AC0578
        {
            get { return _ac0578; }
            set { _ac0578 = value; }
        }
            string _ac0579 = "";
    
        public string AC0579
        {
            get { return _ac0579; }
            set { _ac0579 = value; }
        }
            string _ac0576 = "";
    
        public string AC0576
        {
            get { return _ac0576; }
            set { _ac0576 = value; }
        }
            string _td0423 = "";
    
        public string TD0423
        {
            get { return _td0423; }
            set { _td0423 = value; }
        }
        /// <summary>
        /// This run of dates starts null, and nothing in this class compares one date with another
        /// or with the current time.
        /// </summary>
        DateTime? _aq2045 = null;
        public DateTime? AQ2045 { get { return _aq2045; } set { _aq2045 = value; } }
        DateTime? _aq0001 = null;
        public DateTime? AQ0001 { get { return _aq0001; } set { _aq0001 = value; } }
        DateTime? _aq2046 = null;
        public DateTime? AQ2046 { get { return _aq2046; } set { _aq2046 = value; } }
        DateTime? _aq0002 = null;
        public DateTime? AQ0002 { get { return _aq0002; } set { _aq0002 = value; } }
        DateTime? _aq0007 = null;
        public DateTime? AQ0007 { get { return _aq0007; } set { _aq0007 = value; } }
        DateTime? _eq0722 = null;
        public DateTime? EQ0722 { get { return _eq0722; } set { _eq0722 = value; } }
        DateTime? _eq0914 = null;
        public DateTime? EQ0914 { get { return _eq0914; } set { _eq0914 = value; } }
        DateTime? _tq0010 = null;
        public DateTime? TQ0010 { get { return _tq0010; } set { _tq0010 = value; } }
        DateTime? _aq0006 = null;
        public DateTime? AQ0006 { get { return _aq0006; } set { _aq0006 = value; } }
        /// <summary>
        /// Nullable integer starting at 0.
        /// </summary>
        int? _ai0022 = 0;
        public int? AI0022 { get { return _ai0022; } set { _ai0022 = value; } }
        /// <summary>
        /// Typed bool? and starting false, unlike the int? fields that share its AI prefix, so it
        /// holds a flag rather than a count.
        /// </summary>
        bool? _ai0023 = false;
        public bool? AI0023 { get { return _ai0023; } set { _ai0023 = value; } }
        DateTime? _aq2047 = null;
        public DateTime? AQ2047 { get { return _aq2047; } set { _aq2047 = value; } }
        DateTime? _tq0029 = null;
        public DateTime? TQ0029 { get { return _tq0029; } set { _tq0029 = value; } }
            string _tc0011 = "";
    
        public string TC0011
        {
            get { return _tc0011; }
            set { _tc0011 = value; }
        }
        /// <summary>
        /// Starts null and raises no event when assigned.
        /// </summary>
        DateTime? _aq2524 = null;
        public DateTime? AQ2524 { get { return _aq2524; } set { _aq2524 = value; } }
        DateTime? _eq0147 = null;
        public DateTime? EQ0147 { get { return _eq0147; } set { _eq0147 = value; } }
        DateTime? _aq2042 = null;
        public DateTime? AQ2042 { get { return _aq2042; } set { _aq2042 = value; } }
        DateTime? _tq0002 = null;
        public DateTime? TQ0002 { get { return _tq0002; } set { _tq0002 = value; } }
        DateTime? _tq0028 = null;
        public DateTime? TQ0028 { get { return _tq0028; } set { _tq0028 = value; } }
        DateTime? _tq0011 = null;
        public DateTime? TQ0011 { get { return _tq0011; } set { _tq0011 = value; } }
            string _ac2510 = "";
    
        public string AC2510
        {
            get { return _ac2510; }
            set { _ac2510 = value; }
        }
            string _ac2050 = "";
    
        public string AC2050
        {
            get { return _ac2050; }
            set { _ac2050 = value; }
        }
            string _tc0107 = "";
    
        public string TC0107
        {
            get { return _tc0107; }
            set { _tc0107 = value; }
        }
        DateTime? _aq2043 = null;
        public DateTime? AQ2043 { get { return _aq2043; } set { _aq2043 = value; } }
        DateTime? _eq0719 = null;
        public DateTime? EQ0719 { get { return _eq0719; } set { _eq0719 = value; } }
        DateTime? _aq0009 = null;
        public DateTime? AQ0009 { get { return _aq0009; } set { _aq0009 = value; } }
        DateTime? _aq2507 = null;
        public DateTime? AQ2507 { get { return _aq2507; } set { _aq2507 = value; } }
        DateTime? _aq0020 = null;
        public DateTime? AQ0020 { get { return _aq0020; } set { _aq0020 = value; } }
        DateTime? _aq0021 = null;
        public DateTime? AQ0021 { get { return _aq0021; } set { _aq0021 = value; } }
            string _ac0551 = "";
    
        public string AC0551
        {
            get { return _ac0551; }
            set { _ac0551 = value; }
        }
            string _ac0580 = "";
    
        public string AC0580
        {
            get { return _ac0580; }
            set { _ac0580 = value; }
        }
            string _ac0581 = "";
    
        public string AC0581
        {
            get { return _ac0581; }
            set { _ac0581 = value; }
        }
        DateTime? _aq2517 = null;
        public DateTime? AQ2517 { get { return _aq2517; } set { _aq2517 = value; } }
        DateTime? _tq0006 = null;
        public DateTime? TQ0006 { get { return _tq0006; } set { _tq0006 = value; } }
        /// <summary>
        /// Nullable amount starting at 0; it sits among the string fields but behaves like the
        /// other AM amounts.
        /// </summary>
        decimal? _am0099 = 0;
        public decimal? AM0099 { get { return _am0099; } set { _am0099 = value; } }
            string _ac0099 = "";
    
        public string AC0099
        {
            get { return _ac0099; }
            set { _ac0099 = value; }
        }
            string _td1006 = "";
    
        public string TD1006
        {
            get { return _td1006; }
            set { _td1006 = value; }
        }
            string _ad0524 = "";
    
        public string AD0524
        {
            get { return _ad0524; }
            set { _ad0524 = value; }
        }
            string _ad0510 = "";
    
        public string AD0510
        {
            get { return _ad0510; }
            set { _ad0510 = value; }
        }
            string _td0424 = "";
    
        public string TD0424
        {
            get { return _td0424; }
            set { _td0424 = value; }
        }
        /// <summary>
        /// Nullable flag that starts false.
        /// </summary>
        bool? _tb0055 = false;
        public bool? TB0055 { get { return _tb0055; } set { _tb0055 = value; } }
            string _tc0371 = "";
    
        public string TC0371
        {
            get { return _tc0371; }
            set { _tc0371 = value; }
        }
            string _tc0370 = "";
    
        public string TC0370
        {
            get { return _tc0370; }
            set { _tc0370 = value; }
        }
            string _ac0585 = "";
    
        public string AC0585
        {
            get { return _ac0585; }
            set { _ac0585 = value; }
        }
            string _ac0586 = "";
    
        public string AC0586
        {
            get { return _ac0586; }
            set { _ac0586 = value; }
        }
        int? _ti0110 = 0;
        /// <summary>
        /// The only int? property that raises SetValue. Assigning null also fires it, so a handler
        /// reading TI0110 must handle null.
        /// </summary>
        public int? TI0110 { get { return _ti0110; } set { _ti0110 = value; if (SetValue != null) SetValue(); } }
        int? _ti0011 = 0;
        /// <summary>
        /// Starts at 0 and, unlike TI0110, raises no event.
        /// </summary>
        public int? TI0011 { get { return _ti0011; } set { _ti0011 = value; } }
            string _td0032 = "";
    
        public string TD0032
        {
            get { return _td0032; }
            set { _td0032 = value; }
        }
            string _ec0317 = "";
    
        public string EC0317
        {
            get { return _ec0317; }
            set { _ec0317 = value; }
        }
        /// <summary>
        /// TI0114 and TI0115 start at 0 and raise no event.
        /// </summary>
        int? _ti0114 = 0;
        public int? TI0114 { get { return _ti0114; } set { _ti0114 = value; } }
        int? _ti0115 = 0;
        public int? TI0115 { get { return _ti0115; } set { _ti0115 = value; } }
        decimal _am0008 = 0;
        /// <summary>
        /// Non-nullable amount; setting it raises SetValue after the value is stored.
        /// </summary>
        public decimal AM0008 { get { return _am0008; } set { _am0008 = value; if (SetValue != null) SetValue(); } }
        decimal _em0949 = 0;
        /// <summary>
        /// Raises SetValue on every assignment, the same way as EM0945.
        /// </summary>
        public decimal EM0949 { get { return _em0949; } set { _em0949 = value; if (SetValue != null) SetValue(); } }
        decimal _tm0067 = 0;
        /// <summary>
        /// Last of the ten setters that raise SetValue. Assigning any other property leaves
        /// SetValue subscribers unaware of the change.
        /// </summary>
        public decimal TM0067 { get { return _tm0067; } set { _tm0067 = value; if (SetValue != null) SetValue(); } }
        #endregion
        #region Other


        /// <summary>
        /// Backs IsCheckPwd, declared near the top of the class, and starts false.
        /// </summary>
        bool _isCheckPwd = false;

        /// <summary>
        /// No initializer, so Mytb408 is null until a caller assigns a table. Readers must check
        /// for null before using rows or columns.
        /// </summary>
        DataTable _mytb408;

        /// <summary>
        /// The getter returns the stored DataTable object itself, so changes a caller makes to its
        /// rows or columns show through this model. The setter raises no event.
        /// </summary>
        public DataTable Mytb408
        {
            get { return _mytb408; }
            set { _mytb408 = value; }
        }
        #endregion
    }
}
