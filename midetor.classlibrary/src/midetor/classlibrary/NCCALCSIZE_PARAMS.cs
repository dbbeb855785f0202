using System;
using System.Runtime.InteropServices;

namespace midetor.classlibrary
{
    /// <summary>A window rectangle as the window messages pass it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>What WM_NCCALCSIZE points to: the proposed window, old window and old client rectangles.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NCCALCSIZE_PARAMS
    {
        public RECT rgrc0;
        public RECT rgrc1;
        public RECT rgrc2;
        public IntPtr lppos;
    }
}
