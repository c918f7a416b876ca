using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Common;

namespace MG400BLL
{
    /// <summary>
    /// The mouse as the windows reach it: its HID layer, the keyboard hook that records macro
    /// keys, and the mapping between Windows virtual-key codes and the USB HID key codes the mouse
    /// stores. Nothing here calls Windows until a method is used.
    /// </summary>
    public class FindHIDBLL
    {
        public HIDCommonClass _myHid = new HIDCommonClass();
        public CommonClass _Cmd = new CommonClass();

        KeyHook hook;

        // Virtual-key code and USB HID keyboard usage id, in pairs.
        static readonly int[] keyPairs =
        {
            0x0D, 0x28, 0x1B, 0x29, 0x08, 0x2A, 0x09, 0x2B, 0x20, 0x2C, 0xBD, 0x2D, 0xBB, 0x2E, 0xDB, 0x2F,
            0xDD, 0x30, 0xDC, 0x31, 0xBA, 0x33, 0xDE, 0x34, 0xC0, 0x35, 0xBC, 0x36, 0xBE, 0x37, 0xBF, 0x38,
            0x14, 0x39, 0x2C, 0x46, 0x91, 0x47, 0x13, 0x48, 0x2D, 0x49, 0x24, 0x4A, 0x21, 0x4B, 0x2E, 0x4C,
            0x23, 0x4D, 0x22, 0x4E, 0x27, 0x4F, 0x25, 0x50, 0x28, 0x51, 0x26, 0x52, 0x90, 0x53, 0x6F, 0x54,
            0x6A, 0x55, 0x6D, 0x56, 0x6B, 0x57, 0x60, 0x62, 0x6E, 0x63, 0x5D, 0x65,
            0xA2, 0xE0, 0xA0, 0xE1, 0xA4, 0xE2, 0x5B, 0xE3, 0xA3, 0xE4, 0xA1, 0xE5, 0xA5, 0xE6, 0x5C, 0xE7,
            0x11, 0xE0, 0x10, 0xE1, 0x12, 0xE2
        };

        static readonly Dictionary<int, int> toUsage = new Dictionary<int, int>();
        static readonly Dictionary<int, int> toVirtualKey = new Dictionary<int, int>();

        static FindHIDBLL()
        {
            for (int i = 0; i < 26; i++) Pair(0x41 + i, 0x04 + i);      // A-Z
            for (int i = 0; i < 9; i++) Pair(0x31 + i, 0x1E + i);       // 1-9
            Pair(0x30, 0x27);                                           // 0
            for (int i = 0; i < 12; i++) Pair(0x70 + i, 0x3A + i);      // F1-F12
            for (int i = 0; i < 9; i++) Pair(0x61 + i, 0x59 + i);       // numpad 1-9
            for (int i = 0; i < keyPairs.Length; i += 2) Pair(keyPairs[i], keyPairs[i + 1]);
        }

        static void Pair(int vk, int usage)
        {
            toUsage[vk] = usage;
            if (!toVirtualKey.ContainsKey(usage)) toVirtualKey[usage] = vk;
        }

        /// <summary>The USB HID usage id of a virtual-key code; 0 when the key has none.</summary>
        public int ToIndex(int vk)
        {
            int usage;
            return toUsage.TryGetValue(vk, out usage) ? usage : 0;
        }

        /// <summary>The virtual-key code of a USB HID usage id; 0 when there is none.</summary>
        public static int Dekey(int code)
        {
            int vk;
            return toVirtualKey.TryGetValue(code, out vk) ? vk : 0;
        }

        /// <summary>Asks the mouse for its macro names (07 02).</summary>
        public void GetMacroName()
        {
            _myHid.GetMacro();
        }

        /// <summary>Starts handing the application's key messages to proc.</summary>
        public bool InHook(CommonClass.HookProc proc)
        {
            UnHook();
            hook = new KeyHook(proc);
            Application.AddMessageFilter(hook);
            return true;
        }

        /// <summary>Stops the key hook; tells whether one was running.</summary>
        public bool UnHook()
        {
            if (hook == null) return false;
            Application.RemoveMessageFilter(hook);
            hook = null;
            return true;
        }

        /// <summary>
        /// A low-level keyboard hook can't run here; a message filter in the application's loop
        /// sees the same key messages and hands them on as the hook would, with a KeyMSG.
        /// </summary>
        class KeyHook : IMessageFilter
        {
            readonly CommonClass.HookProc proc;

            public KeyHook(CommonClass.HookProc proc)
            {
                this.proc = proc;
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != FileIO.WM_KEYDOWN && m.Msg != FileIO.WM_KEYUP && m.Msg != 260 && m.Msg != 261) return false;
                long lParam = m.LParam.ToInt64();
                bool extended = (lParam & 0x1000000) != 0;
                CommonClass.KeyMSG msg = new CommonClass.KeyMSG();
                msg.vkCode = (int)m.WParam.ToInt64();
                // The hook reports the left or right modifier, where a window message has only one code.
                if (msg.vkCode == 0x10) msg.vkCode = (((lParam >> 16) & 0xFF) == 0x36) ? 0xA1 : 0xA0;
                else if (msg.vkCode == 0x11) msg.vkCode = extended ? 0xA3 : 0xA2;
                else if (msg.vkCode == 0x12) msg.vkCode = extended ? 0xA5 : 0xA4;
                msg.scanCode = (int)((lParam >> 16) & 0xFF);
                msg.flags = (extended ? 1 : 0) | (m.Msg == FileIO.WM_KEYUP || m.Msg == 261 ? 0x80 : 0);
                msg.time = Environment.TickCount;
                IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(msg));
                try
                {
                    Marshal.StructureToPtr(msg, p, false);
                    return proc(0, m.Msg, p) != 0;
                }
                finally
                {
                    Marshal.FreeHGlobal(p);
                }
            }
        }
    }
}
