// Stand-in for the Cypress CyUSB driver library, which can't be had: it presents the mouse's
// update device 04b4:e006 when WIN32STUB_DEVICE is "update" (the setting the win32 stand-in reads)
// and answers each bulk write with one status packet that the bootloader host accepts. Each
// packet and each programmed record is logged to WIN32STUB_LOG.
using System;
using System.IO;

namespace CyUSB
{
    public class USBDevice
    {
    }

    public class USBDeviceList
    {
        public USBDeviceList(byte deviceMask)
        {
        }

        public USBDevice this[int vid, int pid]
        {
            get
            {
                bool plugged = Environment.GetEnvironmentVariable("WIN32STUB_DEVICE") == "update";
                return plugged && vid == 0x04b4 && pid == 0xe006 ? new CyUSBDevice() : null;
            }
        }
    }

    public class CyUSBDevice : USBDevice
    {
        public CyBulkEndPoint BulkOutEndPt;
        public CyBulkEndPoint BulkInEndPt;

        public CyUSBDevice()
        {
            BulkOutEndPt = new CyBulkEndPoint(this);
            BulkInEndPt = new CyBulkEndPoint(this);
        }

        internal bool statusWaiting;
        byte[] header;
        int records;

        /// <summary>A record goes out as a low half (byte 12 = 0) then a high half (1) with the same header.</summary>
        internal void Written(byte[] packet)
        {
            Log("cyusb W " + BitConverter.ToString(packet, 0, 64).Replace('-', ' ').ToLower());
            if (packet[12] == 0)
                header = (byte[])packet.Clone();
            else if (packet[12] == 1 && header != null && Same(header, packet))
            {
                header = null;
                Log("cyusb record " + ++records);
            }
            statusWaiting = true;
        }

        static bool Same(byte[] a, byte[] b)
        {
            for (int i = 0; i < 12; i++)
                if (a[i] != b[i]) return false;
            return true;
        }

        static void Log(string line)
        {
            string log = Environment.GetEnvironmentVariable("WIN32STUB_LOG");
            if (!string.IsNullOrEmpty(log)) File.AppendAllText(log, line + "\n");
        }
    }

    public class CyBulkEndPoint
    {
        readonly CyUSBDevice device;

        internal CyBulkEndPoint(CyUSBDevice device)
        {
            this.device = device;
        }

        public uint TimeOut { get; set; }

        /// <summary>The OUT endpoint takes a packet; the IN endpoint gives the status of the last one.</summary>
        public bool XferData(ref byte[] buf, ref int len)
        {
            if (this == device.BulkOutEndPt)
            {
                device.Written(buf);
                return true;
            }
            if (!device.statusWaiting) return false;
            device.statusWaiting = false;
            Array.Clear(buf, 0, buf.Length);
            buf[1] = 0x20;
            return true;
        }
    }
}
