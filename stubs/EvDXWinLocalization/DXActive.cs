// Stand-in for EvDXWinLocalization, the Chinese localization of the DevExpress suite: the
// DevExpress stand-in is written with Chinese captions already, so there is nothing to switch.
namespace EvDXWinLocalization
{
    public static class DXActive
    {
        /// <summary>Turns the localization on (true) or off.</summary>
        public static void initialize(bool active) { }
    }
}
