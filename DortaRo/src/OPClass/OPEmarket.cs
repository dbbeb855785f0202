/*
 * Lets OPEmarket hold a DataRow and hand it to a method found by reflection.
 */
using System.Data;
using System.Web;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Reflection;
using DortaRo.Interface;
using DortaRo.Common;


namespace DortaRo.OPClass
{
    class OPEmarket : OpenBaseClass
    {
        DataRow dr;
        public DataRow Dr
        {
            get { return dr; }
            set { dr = value; }
        }


        #region 猪八戒
        /// <summary>
        /// Invokes men1 on obj with Dr as the only argument, over and over while IsVM is false. If
        /// IsVM is already true, it returns without invoking.
        /// </summary>
        public void Execute(object obj, MethodInfo men1, string webUrl=null)
        {
            while (!IsVM)
            {
                object[] parameters = new object[] { Dr };
                men1.Invoke(obj, parameters);
            }
        }
        #endregion
    }
}
