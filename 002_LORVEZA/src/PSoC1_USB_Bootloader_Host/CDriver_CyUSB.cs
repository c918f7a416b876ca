/*
 * A transport for the bootloader host that uses bulk transfers through the CyUSB library.
 * ConnectToUSBDevice finds the device by the vid and pid in a device path and stores it in a
 * static field. WriteData and ReadData use that field for 64-byte transfers on the bulk endpoints,
 * so a connect must succeed first. ReadData also judges the status bytes of the reply.
 */
using System;
using System.Threading;
using CyUSB;

namespace PSoC1_USB_Bootloader_Host
{
    public class CDriver_CyUSB : CTransport
    {
        #region create private member
        /// <summary>
        /// The field is static, so every instance shares the device connected most recently.
        /// </summary>
        private static CyUSBDevice m_cyDevice;
        private USBDeviceList _usbDevices;
        #endregion

        #region override abstrace method ConnectToUSBDevice

        /* looks up the device by the vid and pid in the device path
            and sets the bulk endpoint timeouts
        */
        public override bool ConnectToUSBDevice(string Path)
        {
            // Four hex digits are taken after the last "vid" and "pid" plus one separator. For
            // example, "...vid_1234&pid_abcd..." gives 4660 and 43981. The search is
            // case-sensitive. A missing or malformed part throws, and the catch then returns
            // false.
            try
            {
                _usbDevices = new USBDeviceList(1);
                int vidIndex = Path.LastIndexOf("vid");
                int pidIndex = Path.LastIndexOf("pid");
                string vid = Path.Substring(vidIndex + 4, 4);
                string pid = Path.Substring(pidIndex + 4, 4);
                m_cyDevice = _usbDevices[Convert.ToInt32(vid, 16), Convert.ToInt32(pid, 16)] as CyUSBDevice;
                if (m_cyDevice == null)
                    return false;
                m_cyDevice.BulkOutEndPt.TimeOut = 6000;
                m_cyDevice.BulkInEndPt.TimeOut = 6000;
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region override abstrace method DisconnectFromUSBDevice
        public override bool DisconnectFromUSBDevice()
        {
            // This only drops references. If the device is already null, it returns false without
            // clearing the list.
            if (m_cyDevice != null)
                m_cyDevice = null;
            else
                return false;
            if (_usbDevices != null)
                _usbDevices = null;
            else
                return false;
            return true;
        }
        #endregion

        #region override WriteData
        public override bool WriteData(ref byte[] dataPkt)
        {
            int length = 64;
            bool status = true;
            status &= m_cyDevice.BulkOutEndPt.XferData(ref dataPkt, ref length);
            // Each write requests 64 bytes and is followed by a 20 ms pause.
            Thread.Sleep(20);
            return status;
        }
        #endregion

        #region override ReadData

        /* reads the status packet from the bulk in endpoint
            and checks the status bytes
        */
        public override bool ReadData(out byte[] statusPacket)
        {
            int length = 64;
            statusPacket = new byte[length];
            bool status = true;
            status &= m_cyDevice.BulkInEndPt.XferData(ref statusPacket, ref length);
            // A completed transfer with byte 1 = 0x20 passes. Byte 1 = 0x21, byte 0 = 0x01, or
            // byte 0 = 0x02 with byte 1 = 0x00 each set the result to true even when XferData
            // returned false.
            status &= statusPacket[1] == 0x20;
            if (statusPacket[1] == 0x21)
                status = true;
            else if (statusPacket[0] == 0x01)
                status = true;
            else if (statusPacket[0] == 0x02 && statusPacket[1] == 0x00)
                status = true;
            return status;
        }
        #endregion
    }
}
