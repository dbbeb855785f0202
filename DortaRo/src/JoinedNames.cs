namespace DortaRo
{
    /// <summary>ZendazoDataCheck under the name the plug-ins and 010 use; its statics (downInfoHandler …) are shared.</summary>
    public abstract class EdbDataCheck : ZendazoDataCheck
    {
    }

    /// <summary>EdbInit under the name ZendazoDataCheck and 003 use.</summary>
    public class ZendazoInit : EdbInit
    {
    }
}
