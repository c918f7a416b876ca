/*
 * Collects Win32 constants and P/Invoke declarations from kernel32, user32 and shell32 in one
 * class that has no fields. Other code uses it to open a device by path, read and write it with
 * overlapped I/O, synthesize keyboard and mouse input, send messages, find and arrange windows and
 * change system settings. Each extern goes straight to the Windows API, and each constant is a
 * flag or code for one of those calls. For a device read the Win32 order is CreateFile with
 * FILE_FLAG_OVERLAPPED, CreateEvent for the completion event, ReadFile, WaitForSingleObject, then
 * GetOverlappedResult, or CancelIo when the wait returns WAIT_TIMEOUT.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32.SafeHandles;
using System.Security.Permissions;

namespace Common
{
    /// <summary>
    /// Every member is static or constant, so it is reached through the class name, as
    /// G91ConfigListBox does with FileIO.WM_MOUSEWHEEL.
    /// </summary>
    public sealed class FileIO
    {
        public const int LEFTHIGH = 0; //用来设置快捷方式列表框的新条目出现在列表的哪个位置。
        public const int LEFTLEFT = 183;
        public const int RIGHTHIGH = 0;
        public const int RIGHTLEFT = 472;
        /// <summary>
        /// A full device path given to CreateFile as lpFileName; the \\?\ prefix makes Windows take
        /// the string as a device path as written.
        /// </summary>
        public const string GuidWriteFull = @"\\?\hid#vid_1a81&pid_1004&mi_01&col06#7&b59f931&0&0005#{4d1e55b2-f16f-11cf-88cb-001111000030}";
        /// <summary>
        /// GuidWrite, GuidRead, GuidWriteMouse and GuidReadMouse all hold the same string, so
        /// choosing one over another gives the same value.
        /// </summary>
        public const string GuidWrite = @"mi_02";
        public const string GuidRead = @"mi_02";
        public const string GuidWriteMouse = @"mi_02";
        public const string GuidReadMouse = @"mi_02";

        public const string GuidReadFull = @"\\?\hid#vid_1a81&pid_1004&mi_01&col02#7&b59f931&0&0001#{4d1e55b2-f16f-11cf-88cb-001111000030}";
        /// <summary>
        /// USER equals the Win32 WM_USER base, the first message number left free for a program's
        /// own messages.
        /// </summary>
        public const int USER = 0X0400;  //主窗体传消息给工具窗体用！
        public const int WM_MYCOSTOM = 1125;
        public const string DriverName = "G100 Mouse";
        /// <summary>
        /// With this flag, ReadFile and WriteFile on the handle return at once, and completion is
        /// signalled through the event in the OVERLAPPED structure passed to them.
        /// </summary>
        public const Int32 FILE_FLAG_OVERLAPPED = 0x40000000;
        public const int FILE_SHARE_READ = 0x1;
        public const int FILE_SHARE_WRITE = 0x2;
        /// <summary>
        /// Access and share flags are ORed: GENERIC_READ | GENERIC_WRITE gives 0xC0000000, and
        /// FILE_SHARE_READ | FILE_SHARE_WRITE gives 3, which lets other handles open the same
        /// device.
        /// </summary>
        public const UInt32 GENERIC_READ = 0x80000000;
        public const UInt32 GENERIC_WRITE = 0x40000000;
        /// <summary>
        /// CreateFile here returns a SafeFileHandle, so a failed open shows as IsInvalid; because
        /// SetLastError is set, Marshal.GetLastWin32Error then gives the reason.
        /// </summary>
        public const int INVALID_HANDLE_VALUE = -1;
        public const int OPEN_EXISTING = 3;
        /// <summary>
        /// WaitForSingleObject results: WAIT_OBJECT_0 means the object was signalled, WAIT_TIMEOUT
        /// that the milliseconds ran out first.
        /// </summary>
        public const int WAIT_TIMEOUT = 0x102;
        public const int WAIT_OBJECT_0 = 0x0;
        public const int HWND_BROADCAST = 65535;      //  发送给所有窗体
         public const int SPIF_UPDATEINIFILE = 0x0001;         //  Writes the new system-wide parameter setting to the user profile.
        public const int SPIF_SENDWININICHANGE = 0x0002;  //  Broadcasts the WM_SETTINGCHANGE message after updating the user profile.
        /// <summary>
        /// mouse_event flags, ORed: leftdown | leftup (0x0006) in one call is a full left click,
        /// and adding absolute makes dx and dy coordinates scaled from 0 to 65535 across the screen
        /// rather than relative moves.
        /// </summary>
        public const UInt32 move = 0x0001;    //移动
        public const UInt32 leftdown = 0x0002;   //左键down
        public const UInt32 leftup = 0x0004;      //左键up
        public const UInt32 rightdown = 0x0008;   //右键down
        public const UInt32 rightup = 0x0010;     //右键up
        public const UInt32 middledown = 0x0020;  //中键down
        public const UInt32 middleup = 0x0040;    //中键up
        public const UInt32 xdown = 0x0080;       //X键down
        public const UInt32 xup = 0x0100;         //X键Up
        /// <summary>
        /// With wheel or MOUSEEVENTF_HWHEEL, mouse_event's data argument carries the amount, 120
        /// per notch, positive for forward or right.
        /// </summary>
        public const UInt32 wheel = 0x0800;   // 鼠标滚轮被移动   
        public const UInt32 virtualdesk = 0x4000; // 映射到整个桌面  
        public const UInt32 absolute = 0x8000; //  绝对位置   
        public const UInt32 MOUSEEVENTF_HWHEEL = 0x00001000; //   鼠标水平滚轮运动  
         public const int SB_LINELEFT = 0; //向滚动条值减小的方向逐行移动一次。  
         public const int SB_LINERIGHT = 1; //向滚动条值增加的方向逐行移动一次。  
         public const int SB_ENDSCROLL = 8; //结束滚动。  
         public const int WM_HSCROLL = 0x0114;  
         public const int WM_VSCROLL = 0x0115;  
         public const int WM_MOUSEWHEEL = 0x020A;  
         public const int WM_KEYDOWN = 0x0100;  
         public const int WM_KEYUP = 0x0101;  
         /// <summary>
         /// Scroll codes go in the low word of wParam for WM_HSCROLL or WM_VSCROLL; with
         /// SB_THUMBPOSITION the high word holds the position, so position 10 gives (10 &lt;&lt;
         /// 16) | 4 = 655364.
         /// </summary>
         public const int SB_THUMBPOSITION = 4;
         public const int GW_HWNDFIRST = 0; //找列表中第一个子窗口 
         public const int GW_HWNDLAST = 1; 
         /// <summary>
         /// GetWindow relationship codes; repeating GW_HWNDNEXT from a window steps through its
         /// siblings until it returns IntPtr.Zero.
         /// </summary>
         public const int GW_HWNDNEXT = 2;
         public const int GW_HWNDPREV = 3;
         public const int GW_OWNER = 4; 
         public const int GW_CHILD = 5; 
         /// <summary>
         /// Index passed to GetWindowLong to read the window's style bits.
         /// </summary>
         public const int GWL_STYLE = (-16);
         /// <summary>
         /// AnimateWindow flags, ORed: AW_ACTIVATE | AW_BLEND (0x000A0000) fades a window in,
         /// AW_HIDE | AW_BLEND fades it out, and the direction and AW_CENTER flags shape roll or
         /// slide effects.
         /// </summary>
         public const int AW_HOR_POSITIVE = 0x00000001;
         public const int AW_HOR_NEGATIVE = 0x0002;
         public const int AW_VER_POSITIVE = 0x00000004;
         public const int AW_VER_NEGATIVE = 0x0008;
         public const int AW_CENTER = 0x00000010;
         public const int AW_HIDE = 0x00010000;
         public const int AW_ACTIVATE = 0x00020000;
         public const int AW_SLIDE = 0x00040000;
         public const int AW_BLEND = 0x00080000;
        /// <summary>
        /// Sequential layout keeps the fields in the order the native SECURITY_ATTRIBUTES structure
        /// uses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SECURITY_ATTRIBUTES
        {
            public Int32 nLength;
            public Int32 lpSecurityDescriptor;
            public Int32 bInheritHandle;
        }
        /// <summary>
        /// Cancels overlapped I/O that the calling thread issued on the handle; nonzero means
        /// success.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int CancelIo(SafeFileHandle hFile);
        /// <summary>
        /// Makes the event an OVERLAPPED structure refers to; a manual-reset event stays signalled
        /// until reset, so later waits on it also return at once. It is released with CloseHandle.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr CreateEvent(
         IntPtr SecurityAttributes,
          bool bManualReset,
         bool bInitialState,
         string lpName);
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);
        /// <summary>
        /// Devices cannot be created, so they are opened with OPEN_EXISTING; hTemplateFile is 0 for
        /// them.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern SafeFileHandle CreateFile(
            string lpFileName,
            uint dwDesiredAccess,
            int dwShareMode,
            IntPtr lpSecurityAttributes,
            int dwCreationDisposition,
            int dwFlagsAndAttributes,
            int hTemplateFile
            );
        /// <summary>
        /// lpOverlapped must be the same structure given to ReadFile or WriteFile; with bWait true
        /// the call blocks until that operation ends.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool GetOverlappedResult
        (
          SafeFileHandle hFile,
          IntPtr lpOverlapped,
           ref int lpNumberOfBytesTransferred,
          bool bWait
        );
        /// <summary>
        /// lpBuffer is raw memory, so with an OVERLAPPED pointer both the buffer and the structure
        /// must stay allocated and unmoved until the read completes.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool ReadFile(
            SafeFileHandle hFile,
            IntPtr lpBuffer,
            int nNumberOfBytesToRead,
            ref int lpNumberOfBytesRead,//实际读取的字节数
            IntPtr lpOverlapped
            );
        /// <summary>
        /// dwMilliseconds of -1 waits without limit.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int WaitForSingleObject
        (
        IntPtr hHandle,
        int dwMilliseconds
        );
        /// <summary>
        /// lpNumberOfBytesWritten receives how many bytes from the start of lpBuffer were written.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool WriteFile(
            SafeFileHandle hFile,
            byte[] lpBuffer,
            int nNumberOfBytesToWrite,
            ref int lpNumberOfBytesWritten,
            IntPtr lpOverlapped
            );
        /// <summary>
        /// dwFlags 0 presses the key and 2 (KEYEVENTF_KEYUP) releases it, so one keystroke takes
        /// two calls.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo); //键盘响应  

        /// <summary>
        /// wMap 0 turns a virtual key into the scan code keybd_event takes as bScan.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)] //把虚拟键值转换为与设备相关的扫描码  
        public static extern byte MapVirtualKey(byte wCode, int wMap);  

        /// <summary>
        /// Takes screen pixels, unlike mouse_event's absolute 0 to 65535 scale.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetCursorPos", SetLastError = true)]
        public static extern bool setcursorpos(int x, int y);   //设置鼠标位置  
        
        [DllImport("user32.dll", SetLastError = true)]
        public static extern void mouse_event(UInt32 flags, int dx, int dy, int data, UInt32 extrainfo);   //鼠标事件
        //取得鼠标当前位置  
        [DllImport("User32.dll ", SetLastError = true)]
        public static extern int GetCursorPos(ref Point lpPoint);
//取得当前鼠标指定的窗口
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr WindowFromPoint(Point lpPoint);
        //发送消息
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr PostMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);//使指定窗口接受一条消息
        /// <summary>
        /// SendMessage returns only after the target window has handled the message, while
        /// PostMessage above just queues it.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, uint wParam, uint lParam);//使指定窗口接受一条消息
        //查找窗口  
        [DllImport("user32.dll", SetLastError = true)]  
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);  
        //查找窗口下的子窗口  
        [DllImport("user32.dll", SetLastError = true)]  
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);  
        //枚举窗口子窗口
        [DllImport("user32")]
        public static extern bool EnumChildWindows(IntPtr window, EnumWindowProc callback, IntPtr i);
        /// <summary>
        /// Callback for EnumChildWindows: returning true continues the enumeration and false stops
        /// it; the delegate must stay referenced until the call returns.
        /// </summary>
        public delegate bool EnumWindowProc(IntPtr hWnd, IntPtr parameter);  
        [DllImport("user32.dll", SetLastError = true)] //查找父窗口  
        public static extern IntPtr GetParent(IntPtr hwnd);  
        [DllImport("user32.dll", SetLastError = true)] //查找窗口属性  
        public static extern ulong GetWindowLong(IntPtr hwnd, int nIndex);  
        [DllImport("user32.dll", SetLastError = true)] //查找窗口  
        public static extern IntPtr GetWindow(IntPtr hwnd, int nIndex);  

        /// <summary>
        /// The three overloads differ only in lpvParam: by reference to read an int setting, by
        /// value to set one, or as an array. fuWinIni of SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE
        /// is 3.
        /// </summary>
        [DllImport("user32.dll ", SetLastError = true)] //用于获取或设置系统范围的变量  

        public static extern int SystemParametersInfo(int uAction, int uParam, ref int lpvParam, int fuWinIni);//fuWinIni 用来设置是否有变化进行改写user file ,改写后不必重启机器就生效  

        [DllImport("user32.dll ", SetLastError = true)] //用于获取或设置系统范围的变量  
       public static extern int SystemParametersInfo(int uAction, int uParam, int lpvParam, int fuWinIni);
        [DllImport("user32.dll ", SetLastError = true)]  
        //用于获取或设置系统范围的变量  

        public static extern int SystemParametersInfo(int uAction, int uParam, int[] lpvParam, int fuWinIni);  

        [DllImport("user32.dll")]  
        public static extern bool AnimateWindow(IntPtr hwnd,int dwTime,int dwFlags);  

        [DllImport("user32.dll ", SetLastError = true)] //获时鼠标前后次双击的时间间隔（用于测试是否双击）  

        public static extern int GetDoubleClickTime();  

        [DllImport("user32.dll ", SetLastError = true)] //设置鼠标前后次双击的时间间隔（用于光标移动定位）  

        public static extern int SetDoubleClickTime(int wCount);  

        [DllImport("shell32.dll")]  

        public static extern int ShellExecute(IntPtr hwnd, string lpOperation, string lpFile,string lpParameters, string lpDirectory, int nShowCmd);  

        /// <summary>
        /// Imported by ordinal 61 rather than by name; it shows the shell's Run dialog.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "#61", CharSet = CharSet.Auto)]
        public static extern void RunFileDlg(IntPtr hwndOwner,IntPtr hIcon,string lpstrDirectory,string lpstrTitle,string lpstrDescription,int uFlags);  

        [DllImport("User32.dll")]  

        public static extern bool ShowWindowAsync(IntPtr hWnd,int cmdShow);//显示窗口  

        [DllImport("User32.dll")]  

        public static extern bool SetForegroundWindow(IntPtr hWnd);//窗口置前  
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();
        /// <summary>
        /// Returns the thread id; passing IntPtr.Zero as ProcessId skips the process id.
        /// </summary>
        [DllImport("User32.dll")]  

        public static extern int GetWindowThreadProcessId(IntPtr hwnd,IntPtr ProcessId);//得到窗口所在的进程ID（包括线程ID）  
        [DllImport("kernel32.dll")]
        public static extern int GetCurrentThreadId();
        /// <summary>
        /// Attaching the current thread's input to the foreground window's thread, with ids from
        /// GetCurrentThreadId and GetWindowThreadProcessId, lets SetForegroundWindow and
        /// BringWindowToTop switch windows; calling again with false detaches.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int AttachThreadInput(int idAttach,int idAttachTo,bool fAttach);//强迫接听线程  
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool BringWindowToTop(IntPtr hwnd); //进行窗口的切换  
    }
}
