/*
 * Plain data holder for an order-push API reply: each lowercase property reads and writes its own
 * private backing field with no checks or conversion, and trades carries the returned UsualTrade
 * records.
 */
using System.Collections.Generic;

namespace DortaRo.Interface.PushMessage.Model
{
    /// <summary>
    /// 接口返回数据结构
    /// </summary>
    public class APIRestOrderResponse
    {
        private bool _success;

        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }


        private string _msg;

        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private int _size;

        public int size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// total is kept as a string while size is an int, so no numeric parsing or validation of
        /// total happens here.
        /// </summary>
        private string _total;

        public string total
        {
            get { return _total; }
            set { _total = value; }
        }

        private string _message;

        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        private List<UsualTrade> _trades;

        public List<UsualTrade> trades
        {
            get { return _trades; }
            set { _trades = value; }
        }
    }
}
