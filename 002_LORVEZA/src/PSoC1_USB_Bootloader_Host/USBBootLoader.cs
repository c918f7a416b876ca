/*
 * Drives a firmware update over a pluggable USB transport. UpdateFirmware parses a file of hex
 * lines into 78-byte records and connects. It sends the first record to EnterBootloader, programs
 * each middle record, sends the last record to ExitBootloader, and disconnects. Each step reports
 * true or false through OnStatusChange, and each packet is reported through OnSendPacket. Program
 * splits a record into two checksummed 64-byte packets and waits for a passing status after each
 * one. The subclasses pick the HID or CyUSB transport and shape the enter and exit packets.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Threading;

namespace PSoC1_USB_Bootloader_Host
{
    public abstract class CUSBBootloader : IBootloader
    {
        #region abstract method
        /// <summary>
        /// Both delegates are invoked without a null check once the bootloader is entered, so they
        /// must be set before UpdateFirmware runs.
        /// </summary>
        public UpdateUI HexDataCheckSum;
        public UpdateUI UpdateUIDelegate;
        /// <summary>
        /// Each subclass constructor sets this field, and every transfer goes through it.
        /// </summary>
        protected CTransport m_Transport;
        /// <summary>
        /// A negative result is a failure. Both subclasses return 1 on success.
        /// </summary>
        protected abstract int EnterBootloader(byte[] data);
        protected abstract int ExitBootloader(byte[] data);
        #endregion


        #region Interface methods

        /* function to parse the parameters which are passed
            to bootloader host tool
        */
        public int UpdateFirmware(string filePath, string devicePath)
        {
            int hr = 0;
            Object[] values;
            List<byte[]> m_dataList = new List<byte[]>();
            // A missing file or a non-hex pair throws from ParseDldFile. Such exceptions are not
            // caught here, so they propagate instead of reporting PARSEDDLD false.
            if (!ParseDldFile(filePath, out m_dataList))
            {
                values = new Object[] { false };
                NotifyStepCompleted(Steps.PARSEDDLD, values);
                return -1;
            }
            values = new Object[] { true };
            NotifyStepCompleted(Steps.PARSEDDLD, values);

            // A failed connect returns before anything is sent, without calling disconnect.
            if (!ConnectToUSBDevice(devicePath))
            {
                values = new Object[] { false };
                NotifyStepCompleted(Steps.CONNECTTOUSB, values);
                return -1;
            }
            values = new Object[] { true };
            NotifyStepCompleted(Steps.CONNECTTOUSB, values);

            

            //Enter bootloader
            hr = EnterBootloader(m_dataList[0]);
            // After a successful connect, each failure disconnects before returning its code.
            if (!SUCCEEDED(hr))
            {
                values = new Object[] { false };
                NotifyStepCompleted(Steps.ENTERBOOTLOADER, values);
                DisconnectFromUSBDevice();
                return hr;
            }
            values = new Object[] { true };
            NotifyStepCompleted(Steps.ENTERBOOTLOADER, values);
            #region new 代码会出发更新进度条
            // Receives the number of records programmed, Count - 2. With 10 lines, record 0
            // enters, records 1 to 8 are programmed, and record 9 exits.
            HexDataCheckSum(m_dataList.Count - 2);
            // With exactly two records, the loop doesn't run. With one record, record 0 is used to
            // both enter and exit, and HexDataCheckSum receives −1.
            for (int count = 1; count < m_dataList.Count - 1; count++)
            {
                
                hr = Program(m_dataList[count]);
                if (!SUCCEEDED(hr))
                {
                    System.Diagnostics.Debug.WriteLine("Exit");
                    // The values are the record index, Count − 1 and the outcome. With 10 records,
                    // the last report is {8, 9, true}.
                    values = new Object[] { count, m_dataList.Count - 1, false };
                    NotifyStepCompleted(Steps.PROGRAM, values);
                    DisconnectFromUSBDevice();
                    return hr;
                }
                // The progress delegate advances by one for each record that programs
                // successfully.
                UpdateUIDelegate(1);
                values = new Object[] { count, m_dataList.Count - 1, true };
                NotifyStepCompleted(Steps.PROGRAM, values);

            }
            #endregion
            //Exit bootloader
            hr = ExitBootloader(m_dataList[m_dataList.Count - 1]);
            if (!SUCCEEDED(hr))
            {
                values = new Object[] { false };
                NotifyStepCompleted(Steps.EXITBOOTLOADER, values);
                DisconnectFromUSBDevice();
                return hr;
            }
            values = new Object[] { true };
            NotifyStepCompleted(Steps.EXITBOOTLOADER, values);

           

            // Only runs after the exit command has succeeded. Earlier failures after the connect
            // disconnect before they return.
            if (!DisconnectFromUSBDevice())
            {
                values = new Object[] { false };
                NotifyStepCompleted(Steps.DISCONNECTFROMUSB, values);
                return -1;
            }
            values = new Object[] { true };
            NotifyStepCompleted(Steps.DISCONNECTFROMUSB, values);

            System.Diagnostics.Debug.WriteLine("完成");
            // Returns ExitBootloader's code, which is 1 on success in both subclasses.
            return hr;
        }

        public class sendData
        {
            public int hr;
            public int count;
        }
        public delegate void UpdateUI(int step);
        public delegate void UpdateUISum(int step);
        public event UpdatingStatusHandler OnStatusChange;
        public event UpdatingPacketsHandler OnSendPacket;

        #endregion

        #region Private functions

        //Function to break the 64byte datablock into 2 USB packets
        protected void GetUSBPackets(byte[] data, out byte[] packetLow, out byte[] packetHigh)
        {
            // Bytes 0–11 are copied to both packets, and byte 12 marks the low half as 0 and the
            // high half as 1. Bytes 13–44 carry 32 data bytes: data[12..43] for the low packet and
            // data[44..75] for the high packet. Byte 45 is the checksum. The record needs at least
            // 76 bytes.
            packetLow = new byte[64];
            packetHigh = new byte[64];
            for (int i = 0; i < 12; i++)
            {
                packetLow[i] = data[i];
                packetHigh[i] = data[i];
            }

            packetLow[12] = 0;
            packetHigh[12] = 1;
            int j = 0;
            for (int i = 12; i < (12 + 32); i++)
            {
                packetLow[i + 1] = data[i];
                packetHigh[i + 1] = data[44 + j];
                j = j + 1;
            }
            // Byte 45 is still 0 when CheckSum sums bytes 0–45, so the checksum covers bytes 0–44.
            packetLow[45] = CheckSum(packetLow);
            packetHigh[45] = CheckSum(packetHigh);
        }

        //Function to parse the dld file
        protected bool ParseDldFile(String fileName, out List<byte[]> dataList)
        {
            // Each line becomes one record: every two characters are read as a hex byte, so "0A1B"
            // gives 10 and 27. Shorter lines leave trailing zeros, and an odd final character is
            // ignored. A line over 156 characters overruns the 78-byte record and throws.
            System.Collections.ArrayList lines = new System.Collections.ArrayList();
            dataList = new List<byte[]>();
            string line;
            StreamReader sr;
            sr = new StreamReader(fileName);
            if (sr == null)
                return false;
            while ((line = sr.ReadLine()) != null)
                lines.Add(line);
            // Closed before parsing, so a line that can't be parsed leaves no file open.
            sr.Close();
            foreach (string r in lines)
            {
                byte[] bytedata = new byte[78];
                for (int i = 0; i < r.Length / 2; i++)
                {
                    string z = r.Substring(i * 2, 2);
                    bytedata[i] = (byte)Convert.ToInt32(z, 16);
                }
                dataList.Add(bytedata);
            }
            // A file with no records has nothing to enter the bootloader with.
            return dataList.Count > 0;
        }

        //Connect to bootloader
        protected bool ConnectToUSBDevice(string Path)
        {
            return m_Transport.ConnectToUSBDevice(Path);
        }

        //Disconnect
        protected bool DisconnectFromUSBDevice()
        {
            return m_Transport.DisconnectFromUSBDevice();
        }

        //Function to program to device
        protected int Program(byte[] data)
        {
            // Sends the low packet, then the high packet. Each must be written, followed by a 50
            // ms pause and a passing status read, before the next step. It returns −1 at the first
            // failure and 0 when both halves pass.
            byte[] statusPacket;
            byte[] packetLow = new byte[65];
            byte[] packetHigh = new byte[65];
            //define the value of these 2 arrays
            GetUSBPackets(data, out packetLow, out packetHigh);
            if (true == m_Transport.WriteData(ref packetLow))
            {
                NotifyPackets(Packets.OUT, packetLow);

                Thread.Sleep(50);

                if (true != m_Transport.ReadData(out statusPacket))
                    return -1;

                NotifyPackets(Packets.IN, statusPacket);
            }
            else
                return -1;

            if (true == m_Transport.WriteData(ref packetHigh))
            {
                NotifyPackets(Packets.OUT, packetHigh);

                Thread.Sleep(50);

                if (true != m_Transport.ReadData(out statusPacket))
                    return -1;

                NotifyPackets(Packets.IN, statusPacket);
            }
            else
                return -1;

            return 0;
        }

        /* Function to generate the check sum for the USB packets
            this check sum byte is used by bootloader to ensure
            the validity of packet data */
        private byte CheckSum(byte[] data)
        {
            // The sum is taken modulo 256. For example, bytes summing to 300 give 44.
            int result = 0;
            for (byte i = 0; i < 46; i++)
                result += data[i];
            result = (result) % 256;
            return (byte)result;
        }

        //Notify the event handler
        private void NotifyStepCompleted(Steps STEP, Object[] values)
        {
            // Without subscribers, step results are dropped silently.
            if (OnStatusChange != null)
                OnStatusChange(STEP, values);
        }


        //Notify the OUT and IN packets to event handler
        protected void NotifyPackets(Packets packet, byte[] values)
        {
            // SUCCEEDED below treats 0, which Program returns, as success.
            if (OnSendPacket != null)
                OnSendPacket(packet, values);
        }

        //Macro function to determine whether passed or failed given by error code
        private bool SUCCEEDED(int hr) { return (hr >= 0); }

        #endregion
    }

    public class CUSB_HID_Bootloader : CUSBBootloader
    {

        /// <summary>
        /// HID transport: records go straight to WriteData, which adds the report ID.
        /// </summary>
        public CUSB_HID_Bootloader()
        {
            m_Transport = new CDriver_HID();
        }
        protected override int EnterBootloader(byte[] data)
        {

            // The OUT packet is reported only after a successful write.
            if (true != m_Transport.WriteData(ref data))
                return -1;
            NotifyPackets(Packets.OUT, data);

            byte[] statusPacket;

            if (true != m_Transport.ReadData(out statusPacket))
                return -1;

            NotifyPackets(Packets.IN, statusPacket);
            return 1;

        }

        protected override int ExitBootloader(byte[] data)
        {
            if (true != m_Transport.WriteData(ref data))
                return -1;
            NotifyPackets(Packets.OUT, data);

            byte[] statusPacket;

            // The read result is not checked, so exit succeeds once the write succeeds.
            m_Transport.ReadData(out statusPacket);

            NotifyPackets(Packets.IN, statusPacket);
            return 1;
        }
    }
    public class CUSB_CyUSB_Bootloader : CUSBBootloader
    {
        /// <summary>
        /// CyUSB transport: enter and exit copy the first 64 bytes of the record into a separate
        /// packet.
        /// </summary>
        public CUSB_CyUSB_Bootloader()
        {
            m_Transport = new CDriver_CyUSB();
        }
        protected override int EnterBootloader(byte[] data)
        {
            byte[] statusPacket;
            byte[] transactionData = new byte[64];
            for (int i = 0; i < transactionData.Length; i++)
                transactionData[i] = data[i];
            bool status = m_Transport.WriteData(ref transactionData);

            // The OUT packet is reported before the write result is checked, so failed writes are
            // reported too.
            NotifyPackets(Packets.OUT, transactionData);

            if (!status)
                return -1;

            status = m_Transport.ReadData(out statusPacket);

            // The IN packet is reported even when the read fails.
            NotifyPackets(Packets.IN, statusPacket);


            if (!status)
                return -1;

            return 1;
        }

        protected override int ExitBootloader(byte[] data)
        {

            byte[] statusPacket;
            byte[] transactionData = new byte[64];
            for (int i = 0; i < transactionData.Length; i++)
                transactionData[i] = data[i];
            bool status = m_Transport.WriteData(ref transactionData);
            NotifyPackets(Packets.OUT, transactionData);
            if (!status)
                return -1;

            status = m_Transport.ReadData(out statusPacket);

            // As in EnterBootloader, both packets are reported before their results are checked.
            NotifyPackets(Packets.IN, statusPacket);

            if (!status)
                return -1;

            return 1;
        }
    }


}
