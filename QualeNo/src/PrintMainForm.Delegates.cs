/*
 * Static flags shared across every PrintMainForm instance, with two private delegate types: one
 * returns a string, one takes an object.
 */
namespace QualeNo
{
    using TALVENO.Helper;
    using DevExpress.XtraEditors;
    using System.Windows.Forms;

    public partial class PrintMainForm : XtraForm
    {
        public static bool LoadError = false;
        public static bool isnewData = false;
        public static bool LoadOk = false;
        /// <summary>
        /// Read once at type initialization, so a later change to the login user is not reflected.
        /// </summary>
        public static string strUser = ZendazoPublic.loginuser;

        private delegate string GetTxt();

        private delegate void SetValue(object info);
    }
}
