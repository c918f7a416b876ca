using System;

namespace PSoC1_USB_Bootloader_Host
{
    //Interface for data transport transport layer
    public interface ITransport
    {
        #region create interface
        /// <summary>
        /// Path identifies the device. For HID it is the file path passed to CreateFile.
        /// </summary>
        bool ConnectToUSBDevice(String Path);
        bool DisconnectFromUSBDevice();
        /// <summary>
        /// Sends one packet and returns whether the write succeeded.
        /// </summary>
        bool WriteData(ref Byte[] dataPkt);
        /// <summary>
        /// Returns the device's reply, and true only when the transport accepts its status bytes.
        /// </summary>
        bool ReadData(out Byte[] statusPacket);
        #endregion
    }

    //CTransport implements interface method ITransport
    public abstract class CTransport : ITransport
    {
        #region Interface methods
        //These methods are implemented in other files
        public abstract bool ConnectToUSBDevice(String Path);
        public abstract bool DisconnectFromUSBDevice();
        public abstract bool WriteData(ref Byte[] dataPkt);
        public abstract bool ReadData(out Byte[] statusPacket);
        #endregion
    }

}
