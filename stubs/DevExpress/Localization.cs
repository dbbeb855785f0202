// Stand-in for the Chinese localization library of the DevExpress controls (namespace
// Localization): creating it switches the controls' built-in captions to Chinese. The stand-in's
// controls already show Chinese captions, so there is nothing to switch.
namespace Localization
{
    public class Chinese
    {
    }
}
