/*
 * Plays feedback sounds for scan results, choosing between user-configured sound files and
 * built-in Windows system sounds. Configuration comes from XMLConfigFileOperation.XmlRead as a
 * string array. Its first five entries are file paths for the five PlaySoundType cases and its
 * sixth is the mode. The static constructor loads it once, and every PlaySoundBySoundType call
 * loads it again, updating the shared static SoundKvp and SoundType. Custom files go through the
 * winmm PlaySound function; a missing configuration, a blank path or a failed file call falls back
 * to one of four SystemSounds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Media;

namespace PelnoTix.Helper
{
    public class PlaySounder
    {
        /// <summary>
        /// Shared by all instances; only "使用系统声音" and "使用自定义声音" are recognised, and the loader
        /// resets any other value to the first.
        /// </summary>
        public static string SoundType = "使用系统声音";
        /// <summary>
        /// Holds the latest loaded pairs, or null when the configuration could not be read;
        /// PlaySoundBySoundType overwrites it on every call, so a value set through SoundKvp lasts
        /// only until the next playback.
        /// </summary>
        private static List<KeyValuePair<string, string>> soundKvp = null;

        public static List<KeyValuePair<string, string>> SoundKvp
        {
            get { return soundKvp; }
            set { soundKvp = value; }
        }

        /// <summary>
        /// Unicode marshaling matches the wide-character path passed as szSound, and hMod is
        /// IntPtr.Zero at the only call site; a failed play returns false rather than throwing, and
        /// PlaySoundByFileName does not read that result.
        /// </summary>
        [DllImport("winmm.DLL", EntryPoint = "PlaySound", SetLastError = true, CharSet = CharSet.Unicode, ThrowOnUnmappableChar = true)]
        private static extern bool PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);
        /// <summary>
        /// Initializes static members of the <see cref="PlaySounder"/> class.
        /// 静态构造函数，加载音频文件路径.
        /// </summary>
        static PlaySounder()
        {
            // 加载声音文件路径
            soundKvp = LoadSoundXmlFileName();
        }

        /// <summary>
        /// 加载声音Xml文件
        /// </summary>
        /// <returns>键值对声音列表.</returns>
        private static List<KeyValuePair<string, string>> LoadSoundXmlFileName()
        {
            try
            {
                // The array must hold at least six entries; a shorter array makes an index throw,
                // and the catch turns that into a null result, the same as a null array.
                string[] soundStr = XMLConfigFileOperation.XmlRead();
                List<KeyValuePair<string, string>> lst = new List<KeyValuePair<string, string>>();
                if (soundStr != null)
                {
                    lst.Add(new KeyValuePair<string, string>("单品通过", soundStr[0]));
                    lst.Add(new KeyValuePair<string, string>("单品未通过", soundStr[1]));
                    lst.Add(new KeyValuePair<string, string>("验货完成", soundStr[2]));
                    lst.Add(new KeyValuePair<string, string>("找到快递单", soundStr[3]));
                    lst.Add(new KeyValuePair<string, string>("提交失败", soundStr[4]));
                    // The mode is also stored under the key "声音类型", but no PlaySoundType name
                    // equals that key, so the lookup loop in PlaySoundBySoundType never plays it.
                    lst.Add(new KeyValuePair<string, string>("声音类型", soundStr[5]));
                    // The raw value is assigned first and then replaced by "使用系统声音" unless it is
                    // one of the two recognised modes.
                    SoundType = soundStr[5];
                    if (!SoundType.Equals("使用系统声音") && !SoundType.Equals("使用自定义声音"))
                    {
                        SoundType = "使用系统声音";
                    }
                    return lst;
                }
                return null;
            }
            catch
            {
                // 返回为空.
                return null;
            }
        }

        /// <summary>
        /// 更具文件名播放声音文件.
        /// </summary>
        /// <param name="fileName">声音文件名.</param>
        /// <param name="isok">是否等待声音播放完成.</param>
        public void PlaySoundByFileName(string fileName, bool isok)
        {
            //// 使用dll方法播放声音.
            if (isok)
                PlaySound(fileName, IntPtr.Zero, PlaySoundFlags.SND_NODEFAULT);
            else
                PlaySound(fileName, IntPtr.Zero, PlaySoundFlags.SND_ASYNC);
        }

        /// <summary>
        /// 通过播放声音类型.
        /// </summary>
        /// <param name="soundType">声音类型.</param>
        /// <param name="iswait">是否等待播放.</param>
        public void PlaySoundBySoundType(PlaySoundType soundType, bool iswait)
        {
            // Any exception that escapes the per-type handling is reported through
            // MIDETORPublic.IOctrl.MsgShow instead of reaching the caller.
            try
            {
                // 重新加载声音路径.
                soundKvp = LoadSoundXmlFileName();
                // Null means the configuration could not be read, so each type maps straight to a
                // system sound: item passes and found waybills to Asterisk, failed items to Beep,
                // completion to Exclamation and submit failures to Hand.
                if (soundKvp == null)
                {
                    switch (soundType)
                    {
                        case PlaySoundType.单品通过:
                            SysPassingPlay();
                            break;
                        case PlaySoundType.单品未通过:
                            SysFailedPlay();
                            break;
                        case PlaySoundType.验货完成:
                            SysSuccessPlay();
                            break;
                        case PlaySoundType.找到快递单:
                            SysPassingPlay();
                            break;
                        case PlaySoundType.提交失败:
                            SysFailurePlay();
                            break;
                        default:
                            SysPassingPlay();
                            break;
                    }
                }
                else
                {
                    // Entries are matched by comparing each key with the enum member's name, so
                    // the loader's keys must stay spelled exactly like the PlaySoundType members;
                    // at most one entry matches because the loader adds each key once.
                    foreach (KeyValuePair<string, string> kvp in soundKvp)
                    {
                        if (kvp.Key == soundType.ToString())
                        {
                            switch (kvp.Key)
                            {
                                case "单品通过":
                                    // A blank configured path skips the file and plays this type's
                                    // system sound even in custom mode.
                                    if (!string.IsNullOrEmpty(kvp.Value))
                                    {
                                        //// 异常捕获，如果超出系统声音数组范围，播放系统声音.
                                        try
                                        {
                                            // In custom mode the configured file is played
                                            // synchronously when iswait is true, because
                                            // SND_NODEFAULT alone has a zero sync bit, and
                                            // asynchronously otherwise; in system mode the path is
                                            // ignored.
                                            if (SoundType.Equals("使用自定义声音"))
                                                PlaySoundByFileName(kvp.Value, iswait);
                                            else
                                                SysPassingPlay();
                                        }
                                        catch
                                        {
                                            // Any exception from the custom playback falls back to
                                            // the same system sound that system mode would play.
                                            SysPassingPlay();
                                        }
                                    }
                                    else
                                    {
                                        SysPassingPlay();
                                    }
                                    break;
                                case "单品未通过":
                                    if (!string.IsNullOrEmpty(kvp.Value))
                                    {
                                        try
                                        {
                                            if (SoundType.Equals("使用自定义声音"))
                                                PlaySoundByFileName(kvp.Value, iswait);
                                            else
                                                SysFailedPlay();
                                        }
                                        catch
                                        {
                                            SysFailedPlay();
                                        }
                                    }
                                    else
                                    {
                                        SysFailedPlay();
                                    }
                                    break;
                                case "验货完成":
                                    if (!string.IsNullOrEmpty(kvp.Value))
                                    {
                                        try
                                        {
                                            if (SoundType.Equals("使用自定义声音"))
                                                PlaySoundByFileName(kvp.Value, iswait);
                                            else
                                                SysSuccessPlay();
                                        }
                                        catch
                                        {
                                            SysSuccessPlay();
                                        }
                                    }
                                    else
                                    {
                                        SysSuccessPlay();
                                    }
                                    break;
                                // Shares the Asterisk sound with 单品通过 whenever a system sound is
                                // used.
                                case "找到快递单":
                                    if (!string.IsNullOrEmpty(kvp.Value))
                                    {
                                        try
                                        {
                                            if (SoundType.Equals("使用自定义声音"))
                                                PlaySoundByFileName(kvp.Value, iswait);
                                            else
                                                SysPassingPlay();
                                        }
                                        catch (Exception e)
                                        {
                                            // 其他情况，播放系统系统声音.
                                            SysPassingPlay();
                                        }
                                    }
                                    else
                                    {
                                        SysPassingPlay();
                                    }
                                    break;
                                // Uses Hand, the only case mapped to that system sound.
                                case "提交失败":
                                    if (!string.IsNullOrEmpty(kvp.Value))
                                    {
                                        try
                                        {
                                            if (SoundType.Equals("使用自定义声音"))
                                                PlaySoundByFileName(kvp.Value, iswait);
                                            else
                                                SysFailurePlay();
                                        }
                                        catch
                                        {
                                            SysFailurePlay();
                                        }
                                    }
                                    else
                                    {
                                        SysFailurePlay();
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The full exception text, including its stack trace, is shown to the user.
                MIDETORPublic.IOctrl.MsgShow("播放声音异常：" + e.ToString());
            }
        }

        private void subPlaySoundComplete()
        {
        }

        /// <summary>
        /// iswait only affects custom files; these system-sound helpers are called without it.
        /// </summary>
        private void SysFailedPlay()
        {
            SystemSounds.Beep.Play();
        }

        private void SysSuccessPlay()
        {
            SystemSounds.Exclamation.Play();
        }

        private void SysFailurePlay()
        {
            SystemSounds.Hand.Play();
        }

        private void SysPassingPlay()
        {
            SystemSounds.Asterisk.Play();
        }
    }
}
