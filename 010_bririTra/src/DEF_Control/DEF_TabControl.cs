namespace bririTra.DEF_Control
{
    using System.Windows.Forms;

    /// <summary>The tab control of the shop tools' forms: one tab per shop.</summary>
    class DEF_TabControl : TabControl
    {
    }
}
