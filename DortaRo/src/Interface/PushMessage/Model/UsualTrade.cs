/*
 * Two plain data holders for one pushed order record: UsualTrade, which
 * APIRestOrderResponse.trades carries, and APIOrderData, which has the same eleven string
 * properties under the same names. Every property only reads and writes its own private backing
 * field, with no validation, trimming or null handling. All timestamps, the version and the status
 * are kept as raw strings, so any parsing or comparison is left to whoever reads these objects.
 * Copying between the two classes has to be done property by property, because neither type
 * derives from the other.
 */
namespace DortaRo.Interface.PushMessage.Model
{
    /// <summary>
    /// Element type of APIRestOrderResponse.trades; a null or missing value in the reply simply
    /// leaves the matching field null.
    /// </summary>
    public class UsualTrade
    {
        /// <summary>
        /// 淘宝订单号
        /// </summary>
        private string _tid;

        public string tid
        {
            get { return _tid; }
            set { _tid = value; }
        }


        private string _pushContext;

        public string pushContext
        {
            get { return _pushContext; }
            set { _pushContext = value; }
        }


        /// <summary>
        /// The four time fields are plain strings, so their format is whatever the sender supplied
        /// and nothing here checks or converts it.
        /// </summary>
        private string _createDateTime;

        public string createDateTime
        {
            get { return _createDateTime; }
            set { _createDateTime = value; }
        }


        private string _updateDateTime;

        public string updateDateTime
        {
            get { return _updateDateTime; }
            set { _updateDateTime = value; }
        }


        private string _pushCreateTime;

        public string pushCreateTime
        {
            get { return _pushCreateTime; }
            set { _pushCreateTime = value; }
        }


        private string _pushUpdateTime;

        public string pushUpdateTime
        {
            get { return _pushUpdateTime; }
            set { _pushUpdateTime = value; }
        }


        /// <summary>
        /// push_Version is also a string, so comparing two versions here would be text comparison,
        /// not numeric.
        /// </summary>
        private string _push_Version;

        public string push_Version
        {
            get { return _push_Version; }
            set { _push_Version = value; }
        }


        /// <summary>
        /// plat_Type and shopnick are stored as given, with no case folding or trimming.
        /// </summary>
        private string _plat_Type;

        public string plat_Type
        {
            get { return _plat_Type; }
            set { _plat_Type = value; }
        }


        private string _shopnick;

        public string shopnick
        {
            get { return _shopnick; }
            set { _shopnick = value; }
        }


        private string _tradeType;

        public string tradeType
        {
            get { return _tradeType; }
            set { _tradeType = value; }
        }


        private string _tradeStatus;

        public string tradeStatus
        {
            get { return _tradeStatus; }
            set { _tradeStatus = value; }
        }
    }



    /// <summary>
    /// Same shape and names as UsualTrade, but a separate type with no shared base, so a UsualTrade
    /// cannot be passed where an APIOrderData is expected without copying each field.
    /// </summary>
    public class APIOrderData
    {
        /// <summary>
        /// 淘宝订单号
        /// </summary>
        private string _tid;

        public string tid
        {
            get { return _tid; }
            set { _tid = value; }
        }


        private string _pushContext;

        public string pushContext
        {
            get { return _pushContext; }
            set { _pushContext = value; }
        }


        private string _createDateTime;

        public string createDateTime
        {
            get { return _createDateTime; }
            set { _createDateTime = value; }
        }


        private string _updateDateTime;

        public string updateDateTime
        {
            get { return _updateDateTime; }
            set { _updateDateTime = value; }
        }


        private string _pushCreateTime;

        public string pushCreateTime
        {
            get { return _pushCreateTime; }
            set { _pushCreateTime = value; }
        }


        private string _pushUpdateTime;

        public string pushUpdateTime
        {
            get { return _pushUpdateTime; }
            set { _pushUpdateTime = value; }
        }


        private string _push_Version;

        public string push_Version
        {
            get { return _push_Version; }
            set { _push_Version = value; }
        }


        private string _plat_Type;

        public string plat_Type
        {
            get { return _plat_Type; }
            set { _plat_Type = value; }
        }


        private string _shopnick;

        public string shopnick
        {
            get { return _shopnick; }
            set { _shopnick = value; }
        }


        private string _tradeType;

        public string tradeType
        {
            get { return _tradeType; }
            set { _tradeType = value; }
        }


        /// <summary>
        /// Like every other field in both classes, tradeStatus stays null until it is set.
        /// </summary>
        private string _tradeStatus;

        public string tradeStatus
        {
            get { return _tradeStatus; }
            set { _tradeStatus = value; }
        }
    }
}
