/*
 * Declares the user32 hook functions and types used to install a Windows hook: SetWindowsHookEx
 * registers a HookProc callback and returns a hook handle, CallNextHookEx passes an event on along
 * the hook chain, and UnhookWindowsHookEx removes the hook by that handle. POINT and
 * MouseHookStruct are sequential layouts for reading the mouse data a mouse hook receives through
 * lParam.
 */
using System;
using System.Runtime.InteropServices;

namespace Common
{
    public class Win32Api
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto,
   CallingConvention = CallingConvention.StdCall)]
        public static extern int SetWindowsHookEx(
        int idHook,
        HookProc lpfn,
        IntPtr hInstance,
        int threadId);

        [DllImport("user32.dll", CharSet = CharSet.Auto,
   CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);

        [DllImport("user32.dll", CharSet = CharSet.Auto,
   CallingConvention = CallingConvention.StdCall)]
        public static extern int CallNextHookEx(
        int idHook,
        int nCode,
        IntPtr wParam,
        IntPtr lParam);

        /// <summary>
        /// The delegate given to SetWindowsHookEx has to stay referenced while the hook is
        /// installed, or the garbage collector can free it while Windows still calls it.
        /// </summary>
        public delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);
        [StructLayoutAttribute(LayoutKind.Sequential)]
        public class POINT
        {
            public int x;
            public int y;
        }

        [StructLayoutAttribute(LayoutKind.Sequential)]
        public class MouseHookStruct
        {
            public POINT pt;
            public int hwnd;
            public int wHitTestCode;
            public int dwExtraInfo;
        }

       
    }

}
