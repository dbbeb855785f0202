/*
 * Holds a process-wide version string in a static mutable field that starts as "0".
 */
namespace DortaRo
{
    public static class SysInfo
    {
        public static string Version = "0";
    }
}
