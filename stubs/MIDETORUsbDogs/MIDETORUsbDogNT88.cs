// Stand-in for the NT88 USB key reader: the device cannot be had here, so the reader always
// answers that no key is present.
namespace MIDETORUsbDogs
{
    public static class MIDETORUsbDogNT88
    {
        /// <summary>The id of the plugged-in key; empty, as no key is present.</summary>
        public static string ReadMIDETORUsbID()
        {
            return string.Empty;
        }
    }
}
