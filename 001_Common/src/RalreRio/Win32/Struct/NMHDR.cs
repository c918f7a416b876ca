using System;
using System.Runtime.InteropServices;

namespace RalreRio.Win32.Struct
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct NMHDR
    {
        internal IntPtr hwndFrom;
        internal IntPtr idFrom;
        internal int code;

        internal NMHDR(int flag)
        {
            hwndFrom = IntPtr.Zero;
            idFrom = IntPtr.Zero;
            code = 0;
        }
    }
}
