/*
 * A two-integer point laid out sequentially, so its fields match a native POINT structure in
 * order.
 */
using System.Runtime.InteropServices;

namespace RalreRio.Win32.Struct
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct POINT
    {
        public int X;
        public int Y;

        public POINT(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
