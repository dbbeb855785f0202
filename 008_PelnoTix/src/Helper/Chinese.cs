namespace PelnoTix.Helper
{
    /// <summary>汉化: the Chinese localization of the DevExpress controls, under the name 008 uses.</summary>
    public class Chinese : Localization.Chinese
    {
    }
}
