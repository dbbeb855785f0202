namespace bririTra.Properties {
    /// <summary>
    ///   The toolbar images of the shop tools (bririTra.resx; blank placeholders).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("bririTra.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        private static global::System.Drawing.Bitmap Get(string name) {
            return (global::System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        internal static global::System.Drawing.Bitmap _unchecked { get { return Get("_unchecked"); } }
        internal static global::System.Drawing.Bitmap search { get { return Get("search"); } }
        internal static global::System.Drawing.Bitmap execute { get { return Get("execute"); } }
        internal static global::System.Drawing.Bitmap modify { get { return Get("modify"); } }
        internal static global::System.Drawing.Bitmap down { get { return Get("down"); } }
        internal static global::System.Drawing.Bitmap up { get { return Get("up"); } }
    }
}
