namespace bririTra.BLL
{
    /// <summary>
    /// A shop as the shop list gives it: BaseClass.ShopInfoParse fills it from the 代码 string
    /// code|name|platform|key1|key2|key3|key4|dll|status[|key5|key6]. Key1..Key6 are the
    /// platform's credentials, DllName the plug-in file, Status the order states to fetch.
    /// </summary>
    public class ShopInfo
    {
        public string Code;
        public string Name;
        public string Platform;
        public string Key1;
        public string Key2;
        public string Key3;
        public string Key4;
        public string Key5;
        public string Key6;
        public string DllName;
        public string Status;
    }
}
