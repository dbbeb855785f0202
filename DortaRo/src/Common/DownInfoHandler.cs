/*
 * Declares a callback contract for reporting download progress, messages and grid updates, and a
 * base class that implements it with empty virtual members, so a subclass overrides only the
 * callbacks it needs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Windows.Forms;
using MIDETORPublic;

namespace DortaRo.Common
{
    public interface IDownInfoHadler
    {
        void Progress(DownLoaderInfo info, long a, long b,string KeyStr,string operation,string step, string RequestStr, string ResponeStr);
        void PostMsg(DownLoaderInfo info, string KeyStr, string operation, string step, string RequestStr, string ResponeStr);
        void setDgv(int a, string str);
        void SetGridViewDsDt(DataGridView dgv, DataTable dt, bool AutoCol);

       
    }
    /// <summary>
    /// Can be passed wherever an IDownInfoHadler is required and no reporting is wanted, since
    /// every member returns without doing anything.
    /// </summary>
    public class DownInfoHandler : IDownInfoHadler
    {
        public virtual void Progress(DownLoaderInfo info, long a, long b,string KeyStr,string operation,string step, string RequestStr, string ResponeStr) 
        { 

        }
        public virtual void PostMsg(DownLoaderInfo info, string KeyStr, string operation, string step, string RequestStr, string ResponeStr) 
        {
        }
        public virtual void setDgv(int a, string str) { }
        public virtual void SetGridViewDsDt(DataGridView dgv, DataTable dt, bool AutoCol) { }
    }
}
