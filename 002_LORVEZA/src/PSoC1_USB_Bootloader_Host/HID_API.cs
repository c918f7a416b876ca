/*
 * P/Invoke declarations for Win32 file, event and HID calls: opening a device path, reading its
 * report sizes and exchanging reports. It also declares SetupAPI entries for listing HID
 * interfaces. The nested structs are passed by reference to native code, so their field order and
 * types define the marshalled layout. The constants hold the access, share, creation and
 * enumeration flag values these calls take.
 */
#region

using System;
using System.Runtime.InteropServices;

#endregion

namespace PSoC1_USB_Bootloader_Host
{
    public class HID_API
    {
        /// <summary>
        /// 0x80000000 is above int.MaxValue, so it is declared uint. ORed with GENERIC_WRITE, the
        /// access mask stays uint for CreateFile.
        /// </summary>
        internal const uint GENERIC_READ = 0x80000000;
        internal const int GENERIC_WRITE = 0x40000000;
        internal const int FILE_SHARE_READ = 0x1;
        internal const int FILE_SHARE_WRITE = 0x2;
        internal const int DIGCF_PRESENT = 0x2;
        internal const int DIGCF_DEVICEINTERFACE = 0x10;
        internal const int OPEN_EXISTING = 3;
        /// <summary>
        /// CreateFile returns this as its handle on failure. Callers cast the handle to int to
        /// compare.
        /// </summary>
        internal const int INVALID_HANDLE_VALUE = -1;

        /// <summary>
        /// Fills in the interface class GUID of HID devices, which SetupDiGetClassDevs takes as
        /// ClassGuid together with DIGCF_DEVICEINTERFACE.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern void HidD_GetHidGuid(ref Guid HidGuid);

        /// <summary>
        /// Returns a device information set for the class. DIGCF_PRESENT limits it to attached
        /// devices.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr SetupDiGetClassDevs(
                ref Guid ClassGuid,
                IntPtr Enumerator,
                IntPtr hwndParent,
                int Flags
        );
        #region 增加函数定义
        /// <summary>
        /// The flags choose a manual-reset event and whether it starts signalled. The handle is
        /// released with CloseHandle.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, String lpName);
        #endregion
        #region 函数定义修改
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr hObject);




        /// <summary>
        /// Every parameter is uint, so callers pass 0 for the security, attribute and template
        /// arguments.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr CreateFile
          (
            String strName,
            uint nAccess,
            uint nShareMode,
            uint lpSecurity,
            uint nCreationFlags,
            uint nAttributes,
            uint lpTemplate
          );

        [DllImport("kernel32.dll")]
        internal static extern bool WriteFile(IntPtr hFile,
                                    byte[] lpBuffer,
                                    uint nNumberOfBytesToWrite,
                                    ref uint lpNumberOfBytesWritten,
                                    [In] ref OVERLAPPED lpOverlapped);

        /// <summary>
        /// lpBuffer must hold nNumberOfBytesToRead bytes. For HID, that is InputReportByteLength.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool ReadFile(IntPtr hFile,

                                    [Out] byte[] lpBuffer,
                                    uint nNumberOfBytesToRead,

                                    out uint lpNumberOfBytesRead,

                                    [In] ref OVERLAPPED lpOverlapped);



        /// <summary>
        /// Applies read timeouts to the handle. The result tells whether the handle accepted them.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool SetCommTimeouts(
                        IntPtr hFile,
                        [In] ref COMMTIMEOUTS lpCommTimeouts);
        #endregion


        /// <summary>
        /// The preparsed data this allocates must be released with HidD_FreePreparsedData after
        /// HidP_GetCaps reads it.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern bool HidD_GetPreparsedData(
                    IntPtr HidDeviceObject,
                    ref IntPtr PreparsedData
        );

        [DllImport("hid.dll", SetLastError = true)]
        internal static extern bool HidD_FreePreparsedData(IntPtr PreparsedData);

        /// <summary>
        /// The return value is an NTSTATUS code as int, not a bool.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern int HidP_GetCaps(
                    IntPtr PreparsedData,
                    ref HIDP_CAPS Capabilities
        );

        /// <summary>
        /// Discards input reports already queued on the handle.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern bool HidD_FlushQueue(IntPtr HidDeviceObject);

        #region Nested type: COMMTIMEOUTS

        /// <summary>
        /// Sequential layout maps fields by position, so reordering them changes which timeout each
        /// value sets.
        /// </summary>
        internal struct COMMTIMEOUTS
        {
            internal uint ReadIntervalTimeout;
            internal uint ReadTotalTimeoutMultiplier;
            internal uint ReadTotalTimeoutConstant;
            internal uint WriteTotalTimeoutMultiplier;
            internal uint WriteTotalTimeoutConstant;
        }

        #endregion

        #region Nested type: HIDP_CAPS

        /// <summary>
        /// The report byte lengths include the report ID byte. Reserved's 17 elements keep the
        /// later counts at their native offsets.
        /// </summary>
        public struct HIDP_CAPS
        {
            public ushort Usage;
            public ushort UsagePage;

            public ushort InputReportByteLength;
            public ushort OutputReportByteLength;
            public ushort FeatureReportByteLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            public ushort[] Reserved;
            public ushort NumberLinkCollectionNodes;
            public ushort NumberInputButtonCaps;
            public ushort NumberInputValueCaps;
            public ushort NumberInputDataIndices;
            public ushort NumberOutputButtonCaps;
            public ushort NumberOutputValueCaps;
            public ushort NumberOutputDataIndices;
            public ushort NumberFeatureButtonCaps;
            public ushort NumberFeatureValueCaps;
            public ushort NumberFeatureDataIndices;
        }

        #endregion

        #region Nested type: OVERLAPPED

        internal struct OVERLAPPED
        {
            //IntPtr for compatibility with x64
            internal IntPtr Internal;
            internal IntPtr InternalHigh;
            /// <summary>
            /// Offset and OffsetHigh are the low and high halves of a 64-bit file position.
            /// </summary>
            internal int Offset;
            internal int OffsetHigh;
            internal IntPtr hEvent;
        }

        #endregion

    }
}
