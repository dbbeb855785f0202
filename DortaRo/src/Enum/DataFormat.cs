namespace DortaRo.Enum
{
    /// <summary>The format of a platform's request text (ZendazoDataCheck.GetEncryptDictionary).</summary>
    public enum DataFormat
    {
        Xml,
        Json
    }
}
