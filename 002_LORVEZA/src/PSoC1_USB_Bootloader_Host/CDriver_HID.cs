using System;

namespace PSoC1_USB_Bootloader_Host
{
    /// <summary>
    /// Transport that uses Win32 file I/O on a HID device path.
    /// </summary>
    public class CDriver_HID : CTransport
    {
        #region create private member
        /// <summary>
        /// Static, so every instance shares the last opened handle and report buffers.
        /// </summary>
        private static IntPtr hidHandle;
        private HID_API.HIDP_CAPS hidCaps;
        private IntPtr preparsedDataPointer;
        private static byte[] hidInputReport;
        private static byte[] hidOutputReport;
        private HID_API.COMMTIMEOUTS intervalTimeouts;
        #endregion

        #region override abstrace method ConnectToUSBDevice

        /* overrides the ConnectToUSBDevice function to search
            for the USB device in the Windows system
            return false incase of failure
            if succeeded generate a device handle
        */
        public override bool ConnectToUSBDevice(string Path)
        {
            //Get the device handle to access the node
            hidHandle = HID_API.CreateFile(
                        Path,
                        HID_API.GENERIC_READ | HID_API.GENERIC_WRITE,
                        HID_API.FILE_SHARE_READ | HID_API.FILE_SHARE_WRITE,
                        0,
                        HID_API.OPEN_EXISTING,
                        0,
                        0
                        );
            //Set the timeout to 5 secs

            intervalTimeouts = new HID_API.COMMTIMEOUTS();
            // Values are in milliseconds.
            intervalTimeouts.ReadIntervalTimeout = 5000;
            intervalTimeouts.ReadTotalTimeoutConstant = 5000;
            intervalTimeouts.ReadTotalTimeoutMultiplier = 5000;
            HID_API.SetCommTimeouts(hidHandle, ref intervalTimeouts);

            // A failed CreateFile returns -1, so the connection stops here.
            if (((int)hidHandle) != HID_API.INVALID_HANDLE_VALUE)
            {
                if (HID_API.HidD_GetPreparsedData(hidHandle, ref preparsedDataPointer))
                {
                    HID_API.HidP_GetCaps(preparsedDataPointer, ref hidCaps);
                    // Only the capabilities are needed from the preparsed data.
                    HID_API.HidD_FreePreparsedData(preparsedDataPointer);
                    hidOutputReport = new byte[hidCaps.OutputReportByteLength];
                    hidInputReport = new byte[hidCaps.InputReportByteLength];
                    if (hidInputReport == null || hidOutputReport == null)
                        return false;
                }
                else
                {
                    HID_API.CloseHandle(hidHandle);
                    return false;
                }
                // Drops stale input reports so the first read returns the reply to the first
                // write.
                HID_API.HidD_FlushQueue(hidHandle);
            }
            else
                return false;
            return true;
        }
        #endregion


        #region override abstrace method DisconnectFromUSBDevice
        /* overrides the DisconnectFromUSBDevice
            closes the device handle which is open
        */
        public override bool DisconnectFromUSBDevice()
        {
            // Returns CloseHandle's result, so a second call on the same handle reports false.
            return HID_API.CloseHandle(hidHandle);
        }
        #endregion
        #region override WriteData


        /* overrides the WriteData to write the data to the USB
            takes the data packet to be written as input
        */
        public override bool WriteData(ref byte[] dataPkt)
        {
            uint numBytesWritten = 0;
            // Byte 0 is report ID 0, and packet byte i goes to report byte i + 1. With a 65-byte
            // report, packet bytes 0-63 fill report bytes 1-64, so dataPkt needs at least
            // OutputReportByteLength - 1 bytes.
            hidOutputReport[0] = 0;
            for (int i = 1; i < hidCaps.OutputReportByteLength; i++)
                hidOutputReport[i] = dataPkt[i - 1];


            HID_API.OVERLAPPED lpOverlapped = new HID_API.OVERLAPPED();
            // A manual-reset event that starts signalled. It is closed right after the call, which
            // has already completed on this handle.
            lpOverlapped.hEvent = HID_API.CreateEvent(IntPtr.Zero, true, true, "");

            bool returnCode = HID_API.WriteFile(hidHandle, hidOutputReport, hidCaps.OutputReportByteLength,
                ref numBytesWritten, ref lpOverlapped);
            HID_API.CloseHandle(lpOverlapped.hEvent);
            return returnCode;

        }
        #endregion

        #region override ReadData

        /* overrides the read data to read from the device
            gives out the data in the status packet passed as parameter
            Check for the status bytes if the data is right
        */
        public override bool ReadData(out byte[] statusPacket)
        {
            uint numBytesRead = 0;
            statusPacket = new byte[hidCaps.InputReportByteLength];

            HID_API.OVERLAPPED lpOverlapped = new HID_API.OVERLAPPED();

            bool returnCode = false;
            // Reads into the shared hidInputReport. statusPacket then refers to that same array,
            // so the next read overwrites a packet a caller kept.
            returnCode = HID_API.ReadFile(hidHandle, hidInputReport, hidCaps.InputReportByteLength, out numBytesRead, ref lpOverlapped);
            HID_API.CloseHandle(lpOverlapped.hEvent);
            statusPacket = hidInputReport;
            // After report ID 0, a status of 20 20 or 21 21, or a first byte of 01 or 02, passes;
            // any other reply fails the read.
            if ((statusPacket[1] != 0x20 || statusPacket[2] != 0x20)
                        && (statusPacket[1] != 0x21 || statusPacket[2] != 0x21))
                if ((statusPacket[0] != 0x00 || statusPacket[1] != 0x01)
                            && (statusPacket[0] != 0x00 || statusPacket[1] != 0x02))
                    return false;
            return returnCode;
        }
        #endregion
    }
}
