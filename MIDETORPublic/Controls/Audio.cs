using System;
using System.Media;

namespace MIDETORPublic
{
    /// <summary>Plays a sound file (.wav), as the system's PlaySound does.</summary>
    public static class Audio
    {
        public const int SND_ASYNC = 0x0001;

        /// <summary>
        /// Plays file; with SND_ASYNC in flags the call returns at once, else when the sound ends.
        /// False when the file cannot be played. hmod is not used (no resource sounds).
        /// </summary>
        public static bool PlaySound(string file, int hmod, int flags)
        {
            try
            {
                SoundPlayer player = new SoundPlayer(file);
                if ((flags & SND_ASYNC) != 0) player.Play();
                else player.PlaySync();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
