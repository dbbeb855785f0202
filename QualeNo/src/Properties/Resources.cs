/*
 * Loads PNG images embedded in the assembly, building each manifest resource name from the
 * namespace prefix plus the image name, and every property read creates a new Bitmap.
 */
namespace QualeNo.Properties
{
    using System.Drawing;

    /// <summary>
    /// 程序的图片资源（Loading.png、导入单号示例图.png：缺失原图的空白占位图）
    /// </summary>
    internal class Resources
    {
        private static Bitmap image(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("QualeNo.Properties." + name + ".png"));
        }

        internal static Bitmap Loading
        {
            get { return image("Loading"); }
        }

        internal static Bitmap 导入单号示例图
        {
            get { return image("导入单号示例图"); }
        }
    }
}
