using System.Drawing;

namespace midetor.classlibrary.Properties
{
    /// <summary>The library's images, embedded from midetor.classlibrary/resources.</summary>
    internal static class Resources
    {
        /// <summary>The browser icon that BASC_WEBROWSER shows for "open in the browser".</summary>
        internal static Bitmap ie
        {
            get { return load("ie"); }
        }

        private static Bitmap load(string name)
        {
            using (System.IO.Stream s = typeof(Resources).Assembly.GetManifestResourceStream("midetor.classlibrary." + name + ".png"))
                return new Bitmap(s);
        }
    }
}
