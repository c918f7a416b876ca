/*
 * The contract for firmware updaters. UpdateFirmware takes a file path and a device path, and
 * progress is reported through two events: one per completed step and one per packet sent or
 * received.
 */
using System;

namespace PSoC1_USB_Bootloader_Host
{
    /*
     *   Define the event handlers for notifying the UI
     */

    public delegate void UpdatingStatusHandler(Steps STEP, Object[] result);
    public delegate void UpdatingPacketsHandler(Packets packet, byte[] data);

    /// <summary>
    /// The values follow the order in which UpdateFirmware runs the steps.
    /// </summary>
    public enum Steps
    {
        PARSEDDLD = 0x0,
        CONNECTTOUSB = 0x1,
        ENTERBOOTLOADER = 0x2,
        PROGRAM = 0x3,
        EXITBOOTLOADER = 0x4,
        DISCONNECTFROMUSB = 0x5
    }
    public enum Packets
    {
        IN = 0X0,
        OUT = 0X1
    }
    public interface IBootloader
    {
        int UpdateFirmware(string filePath, string devocePath);
        event UpdatingStatusHandler OnStatusChange;
        event UpdatingPacketsHandler OnSendPacket;
    }
}
