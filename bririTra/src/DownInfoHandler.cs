/*
 * Passes download progress text on to subscribers. Progress raises onProgressMsg with the key
 * string, and also raises onProgressMsg_Control with the info's rich text box when one is set. The
 * remaining handler methods do nothing here and are virtual, so a subclass can override them.
 */
using System;
using System.Windows.Forms;
using DortaRo;
using DortaRo.Common;
using System.Data;
using System.Web;


namespace bririTra
{
    public class DownInfoHandler : IDownInfoHadler
    {
        public delegate void ProgressMsg(string msg);
        public event ProgressMsg onProgressMsg;
        public delegate void ProgressMsg_Control(RichTextBox txt, string msg);
        public event ProgressMsg_Control onProgressMsg_Control;
        public virtual void Progress(DownLoaderInfo info, long current, long total, string KeyStr, string operation, string step, string RequestStr, string ResponeStr)
        {                   
            if (onProgressMsg != null)
            {
                onProgressMsg(KeyStr);
            }
            // The control event needs both info and info.rTxt to be non-null. A call without a
            // text box still reaches onProgressMsg subscribers.
            if (onProgressMsg_Control != null && info != null && info.rTxt != null)
            {
                onProgressMsg_Control(info.rTxt,KeyStr);
            }
        }
        public virtual void PostMsg(DownLoaderInfo info, string KeyStr, string operation, string step, string RequestStr, string ResponeStr)
        {
        }

        public virtual void setDgv(int row, string strMsg)
        {
        }

        public virtual void SetGridViewDsDt(DataGridView dgv, DataTable dt, bool AutoCol)
        {
        }


        public RichTextBox txt=null;
        
    }
}
