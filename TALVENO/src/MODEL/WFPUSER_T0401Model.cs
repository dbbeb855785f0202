
/*
 * Holds one record's values as get/set properties over private backing fields, and derives from
 * PublicBaseModel. Every setter stores its argument unchanged and every getter returns the stored
 * field, so there is no validation, no shared state and no required call order. On a new instance,
 * a read can give an empty string, null, false or 0, depending on that field's initializer.
 */
namespace TALVENO.MODEL
{
    /// <summary>
    /// WFPUSER_T0401
    /// </summary>
    public class WFPUSER_T0401Model : PublicBaseModel
    {
        #region Model
        /// <summary>
        /// Only some fields start as "", 0 or false. _ec0505, _ec0516, _ti0025 and _tc0320–_tc0323
        /// start as null.
        /// </summary>
        private string _ac0016 = "";
        private string _ac0017 = "";
       
        
        private string _ec0505;
        private string _ec0516;
        private string _ed1000 = "";
        /// <summary>
        /// Although it is nullable, it starts as false, so a new model reports false until null is
        /// assigned explicitly.
        /// </summary>
        private bool? _ab0007 = false;
        private int? _ti0025;
        private string _tc0320;
        private string _tc0321;
        private string _tc0322;
        private string _tc0323;
        
        private string _td2001 = "";
        /// <summary>
        /// Starts at 0, while _ti0025 above starts as null, so these two int? properties differ on
        /// a fresh model.
        /// </summary>
        private int? _ti0031 = 0;
       
        /// <summary>
        /// A long here, unlike the int rowver in WFPUSER_T0527Model.
        /// </summary>
        private long _rowver;


        /// <summary>
        /// Empty, so every starting value comes from the field initializers, and _rowver starts at
        /// 0 as a long's default.
        /// </summary>
        public WFPUSER_T0401Model()
        { }
        #region Model
        /// <summary>
        /// Accepts null, which replaces the empty-string start value.
        /// </summary>
        public string AC0016
        {
            set { _ac0016 = value; }
            get { return _ac0016; }
        }
        public string AC0017
        {
            set { _ac0017 = value; }
            get { return _ac0017; }
        }
        
        public string ED1000
        {
            set { _ed1000 = value; }
            get { return _ed1000; }
        }
        public bool? AB0007
        {
            set { _ab0007 = value; }
            get { return _ab0007; }
        }

        public string TD2001
        {
            set { _td2001 = value; }
            get { return _td2001; }
        }

        public int? TI0031
        {
            set { _ti0031 = value; }
            get { return _ti0031; }
        }
        
        public string EC0505
        {
            set { _ec0505 = value; }
            get { return _ec0505; }
        }
        public string EC0516
        {
            set { _ec0516 = value; }
            get { return _ec0516; }
        }
        public int? TI0025
        {
            set { _ti0025 = value; }
            get { return _ti0025; }
        }
        public string TC0320
        {
            set { _tc0320 = value; }
            get { return _tc0320; }
        }
        public string TC0321
        {
            set { _tc0321 = value; }
            get { return _tc0321; }
        }
        public string TC0322
        {
            set { _tc0322 = value; }
            get { return _tc0322; }
        }
        public string TC0323
        {
            set { _tc0323 = value; }
            get { return _tc0323; }
        }
        #endregion Model
        /// <summary>
        /// Stores and returns any long unchanged, and nothing in this class compares or increments
        /// it.
        /// </summary>
        public long rowver
        {
            set { _rowver = value; }
            get { return _rowver; }
        }
        #endregion Model

    }
}
