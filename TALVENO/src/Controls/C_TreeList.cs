/*
 * Extends the DevExpress TreeList so each row nests under the row whose Objid equals its Parentid,
 * with editing turned off.
 */
using DevExpress.XtraTreeList;

//自定义树型树列况件
namespace TALVENO.Controls
{
    public class C_TreeList : TreeList
    {
        public C_TreeList()
        {
            //定义主键
            KeyFieldName = "Objid";

            //定义父级键ID
            ParentFieldName = "Parentid";

            //设置只读模式
            OptionsBehavior.Editable = false;
        }
    }
}
