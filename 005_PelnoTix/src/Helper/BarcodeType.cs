using System;
using System.Linq;

namespace PelnoTix.Helper
{
    /// <summary>
    /// 条码类型枚举
    /// </summary>
    public enum BarcodeType
    {
        /// <summary>
        /// The scanned item kind. Its default value in ScanRowInfo is 单品.
        /// </summary>
        配货员,
        强制验货,
        单品,
        套装,
        套装单品,
        /// <summary>
        /// Values act as bit flags that can be combined; SND_SYNC is zero, so it is the default
        /// when no mode flag is set.
        /// </summary>
        无
    }

    /// <summary>
    /// 播放声音的参数，使用枚举格式.
    /// </summary>
    [Flags]
    public enum PlaySoundFlags
    {
        ////   The sound is played synchronously, and PlaySound returns after the sound event completes.
        SND_SYNC = 0x0000,
        ////   The sound is played asynchronously and PlaySound returns immediately after beginning the sound.
        ////   To terminate an asynchronously played waveform sound, call PlaySound with pszSound set to NULL.
        SND_ASYNC = 0x0001,
        ////   No default sound event is used.
        ////　　如果指定了SND_FILENAME,文件必须存在，否则，什么也不作，且PlayProc该方法立即返回
        ////　　如果没有指定SND_FILENAME,则会播放由HKEY_CURRENT_USER\AppEvents\Schemes下中没有关联的声音，若在SND_FILENAME和SND_RESOURCE都不存在的情况下
        SND_NODEFAULT = 0x0002,
        ////   The sound is played repeatedly until PlaySound is called again with the pszSound parameter set to NULL.
        ////   You must also specify the SND_ASYNC flag to indicate an asynchronous sound event.
        SND_LOOP = 0x0008,
        ////   If the sound is played again (due to being played with SND_LOOP by this or another process),
        ////   the previous sound is stopped. This flag is only applicable when a sound is playing with SND_LOOP.
        SND_NOSTOP = 0x0010,
        ////   Microsoft® Windows NT® 4.0, Windows® 95 and later: The system does not wait if the sound driver is busy.
        ////   If the driver is busy when PlaySound is called without SND_NOWAIT, PlaySound waits until the driver is available, then plays the sound.
        SND_NOWAIT = 0x00002000,
        ////   Windows NT 4.0, Windows 95 and later:  pszSound is the name of a WAV file. Reading events from the registry
        ////   or WIN.INI can be done simultaneously using this flag.
        SND_FILENAME = 0x00020000,
        ////   The pszSound parameter is a resource identifier.
        SND_RESOURCE = 0x00040004
    }

    /// <summary>
    /// 播放声音，使用枚举格式.
    /// </summary>
    public enum PlaySoundType
    {
        /// <summary>
        /// 声音类型-0 单品通过.
        /// </summary>
        单品通过,

        /// <summary>
        /// 声音类型-1 单品未通过.
        /// </summary>
        单品未通过,

        /// <summary>
        /// 声音类型-2 订单验货完成.
        /// </summary>
        验货完成,

        /// <summary>
        ///  声音类型-3 找到快递单.
        /// </summary>
        找到快递单,

        /// <summary>
        /// 声音类型-4 服务器连接失败.
        /// </summary>
        提交失败
    }
}
