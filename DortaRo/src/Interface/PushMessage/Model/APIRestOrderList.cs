/*
 * Serializable data holder for a message-list result: a success flag, a message text, a size, and
 * lists of ids and contexts, each behind a plain get/set property over a private field. Nothing is
 * validated or defaulted, so both lists stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace DortaRo.Interface.PushMessage.Model
{
    /// <summary>
    /// API_RestOrderList_获取淘宝一段时间内消息数据列表
    /// </summary>
    [Serializable]
    public class APIRestOrderList
    {
        private bool isSuccess;
        public bool IsSuccess
        {
            get { return isSuccess; }
            set { isSuccess = value; }
        }
        private string msg;
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }
        private int size;
        public int Size
        {
            get { return size; }
            set { size = value; }
        }
        private List<string> ids;
        public List<string> Ids
        {
            get { return ids; }
            set { ids = value; }
        }
        private List<string> contexts;
        public List<string> Contexts
        {
            get { return contexts; }
            set { contexts = value; }
        }

    }
}
