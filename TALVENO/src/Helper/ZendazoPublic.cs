namespace TALVENO.Helper
{
    /// <summary>The name the PelnoTix and QualeNo programs use for EdbPublic.</summary>
    public class ZendazoPublic : EdbPublic { }
}
