namespace bririTra.DEF_Control
{
    using System;
    using System.Windows.Forms;

    /// <summary>The tab control of the shop tools' forms: one tab per shop, added as shops start.</summary>
    class DEF_TabControl : TabControl
    {
        protected override void OnEnter(EventArgs e)
        {
            // Mono's TabControl fails on focus while it has no tab page yet.
            if (TabCount > 0)
                base.OnEnter(e);
        }
    }
}
