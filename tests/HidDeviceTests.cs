using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common;
using Xunit;

namespace Tests
{
    public class HidDeviceTests
    {
        static HIDCommonClass.DeviceState Find(string device)
        {
            MouseStandIn.Plug(device);
            var states = new List<HIDCommonClass.DeviceState>();
            HIDCommonClass hid = MouseStandIn.Join(new HIDCommonClass(), states);
            hid.ExitfindMyDeviceMouse();
            MouseStandIn.Stop(hid);
            // Single also asserts that the search reported exactly one state.
            return states.Single();
        }

        [Fact]
        public void SearchReportsWhatIsPluggedIn()
        {
            Assert.Equal(HIDCommonClass.DeviceState.FindEnd, Find("mouse"));
            Assert.Equal(HIDCommonClass.DeviceState.NoFind, Find("none"));
            Assert.Equal(HIDCommonClass.DeviceState.UpFW, Find("update"));
            // Both the update device and the bootloader count as firmware update mode.
            Assert.Equal(HIDCommonClass.DeviceState.UpFW, Find("bootloader"));
        }

        [Fact]
        public void AReportNobodyHandlesIsDroppedAndTheReaderGoesOn()
        {
            MouseStandIn.Plug("mouse");
            HIDCommonClass hid = new HIDCommonClass();
            hid.Init_event += (state, isAppUp) => { };
            Assert.True(hid.ExitfindMyDeviceMouse());
            try
            {
                var read = new ManualResetEvent(false);
                hid.MacroDataSave_Event += (data, id) => read.Set();
                // No GetSynchronization_Event subscriber for the 15 reply.
                hid.GetSynchronizationBuff();
                // This macro data request follows the 15 request nobody handles, so its answer
                // only arrives if the reader kept going after dropping that reply.
                hid.SendToDevice64(MouseStandIn.Report(0, 7, 1, 9));
                Assert.True(read.WaitOne(20000));
            }
            finally
            {
                MouseStandIn.Stop(hid);
            }
        }

        [Fact]
        public void MacroSentWithHandshakeIsListedAndReadBack()
        {
            string log = MouseStandIn.Plug("mouse");
            HIDCommonClass hid = MouseStandIn.Join(new HIDCommonClass(), new List<HIDCommonClass.DeviceState>());
            var synchronized = new AutoResetEvent(false);
            hid.GetSynchronization_Event += buff => synchronized.Set();
            Assert.True(hid.ExitfindMyDeviceMouse());
            try
            {
                hid.SendToDevice64(MouseStandIn.Report(0, 8, 2));
                // 130 entry bytes, each i * 7 wrapped to a byte, so entry 37 is 259 - 256 = 3.
                byte[] entries = Enumerable.Range(0, 130).Select(i => (byte)(i * 7)).ToArray();
                // The stream is one 0 byte, the 30-byte encoded name and the entries: 1 + 30 + 130
                // = 161 bytes.
                var stream = new List<byte> { 0 };
                stream.AddRange(hid.Changecode("宏一"));
                stream.AddRange(entries);

                // The 01 header reserves room; each 02 reply asks for the next chunk, as DownMacro does.
                var sent = new ManualResetEvent(false);
                int offset = 0;
                // offset is shared across replies: 161 bytes go out as chunks of 59, 59 and 43,
                // and the fourth reply gets a 0-length chunk, which sets End before it is sent and
                // then releases the wait.
                hid.Mousedown_event += id =>
                {
                    byte[] chunk = new byte[65];
                    chunk[1] = 2;
                    chunk[2] = (byte)id;
                    chunk[5] = (byte)Math.Min(59, stream.Count - offset);
                    stream.CopyTo(offset, chunk, 6, chunk[5]);
                    // The write address is DataAccessMouse plus the offset, split high byte then
                    // low into bytes 3 and 4.
                    int address = hid.DataAccessMouse + offset;
                    chunk[3] = (byte)(address >> 8);
                    chunk[4] = (byte)address;
                    offset += chunk[5];
                    if (chunk[5] == 0) hid.End = true;
                    hid.SendToDevice64(chunk);
                    if (chunk[5] == 0) sent.Set();
                };
                byte[] header = new byte[65];
                header[1] = 1;
                header[2] = 1;
                header[3] = 9;
                // Byte 3 is the macro ID the listing later reports (9); bytes 4 and 5 hold
                // stream.Count + 5 = 166 high byte first, the Size it later reports.
                header[4] = (byte)((stream.Count + 5) >> 8);
                header[5] = (byte)(stream.Count + 5);
                hid.SendToDevice64(header);
                Assert.True(sent.WaitOne(20000));

                hid.GetMacro();
                Assert.True(synchronized.WaitOne(20000));
                MacroNameStruct listed = MacroNameList.myMouseMacroName.Single();
                Assert.Equal("宏一", listed.Name);
                Assert.Equal(9, listed.MacroID);
                Assert.Equal(stream.Count + 5, listed.Size);

                var read = new ManualResetEvent(false);
                hid.MacroDataSave_Event += (data, id) => read.Set();
                MacroNameList.myMouseMacroData.Clear();
                hid.SendToDevice64(MouseStandIn.Report(0, 7, 1, 9));
                Assert.True(read.WaitOne(20000));
                // The data read back is the entries alone, without the leading 0 and the name.
                Assert.Equal(entries, MacroNameList.myMouseMacroData.Cast<byte>().ToArray());
                Assert.Contains(MouseStandIn.Log(log), line => line.StartsWith("R 00 07 01 09 3c"));
            }
            finally
            {
                MouseStandIn.Stop(hid);
            }
        }
    }
}
