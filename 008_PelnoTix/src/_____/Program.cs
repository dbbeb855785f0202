using System.Windows.Forms;

using System.Data.SQLite;

using PelnoTix.Helper;

namespace 图片粘贴器
{
}
