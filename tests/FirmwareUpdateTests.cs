using System;
using System.IO;
using System.Linq;
using System.Text;
using LORVEZA;
using Xunit;

namespace Tests
{
    public class FirmwareUpdateTests
    {
        /// <summary>A .dld file: an enter record, `programmed` records, an exit record, each 78 bytes of hex.</summary>
        static string Dld(int programmed, string bad = null)
        {
            StringBuilder text = new StringBuilder();
            for (int line = 0; line < programmed + 2; line++)
            {
                for (int i = 0; i < 78; i++)
                    text.Append((i == 12 ? 0 : (line * 7 + i) % 256).ToString("x2"));
                text.Append("\n");
            }
            // A trailing line such as "zz" is not hex, which is what makes parsing fail in the
            // third test.
            if (bad != null) text.Append(bad + "\n");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dld");
            File.WriteAllText(file, text.ToString());
            return file;
        }

        static string Update(string device, string file, out string log, out MainForm main)
        {
            log = MouseStandIn.Plug(device);
            ProgramData.Fresh();
            main = new MainForm();
            main.Show();
            // C# does not let a lambda capture an out parameter, so the form is copied into a
            // local first.
            MainForm shown = main;
            ProgramData.ChooseFile(() => shown.btnFirmware.PerformClick(), file);
            ProgramData.PumpUntil(() => shown.labState.Text.StartsWith("固件更新完成") || shown.labState.Text.StartsWith("固件更新失败"));
            // Read before Close, while the form still exists.
            string state = main.labState.Text;
            main.Close();
            MouseStandIn.Stop(LORVEZA.DeviceInfo._findHidBll._myHid);
            return state;
        }

        [Fact]
        public void BootloaderOverHidProgramsEveryRecord()
        {
            string log;
            MainForm main;
            Assert.Equal("固件更新完成", Update("bootloader", Dld(6), out log, out main));
            Assert.Equal(6, MouseStandIn.Log(log).Count(l => l.StartsWith("bootloader record")));
            Assert.Equal(6, main.progressFirmware.Value);
        }

        [Fact]
        public void UpdateDeviceOverCyUsbProgramsEveryRecord()
        {
            string log;
            MainForm main;
            Assert.Equal("固件更新完成", Update("update", Dld(4), out log, out main));
            Assert.Equal(4, MouseStandIn.Log(log).Count(l => l.StartsWith("cyusb record")));
        }

        [Fact]
        public void AFileThatCantBeParsedOrAMissingDeviceFailsAtItsStep()
        {
            string log;
            MainForm main;
            // A parse failure is reported with its step name, PARSEDDLD, after the fixed failure
            // text.
            Assert.Equal("固件更新失败: PARSEDDLD", Update("bootloader", Dld(2, "zz"), out log, out main));
            Assert.DoesNotContain(MouseStandIn.Log(log), l => l.StartsWith("W 00 00 01 02 03"));
            main.Dispose();

            MainForm unplugged = new MainForm();
            MouseStandIn.Plug("none");
            unplugged.Show();
            unplugged.UpdateFirmware(Dld(2)).Join();
            ProgramData.PumpUntil(() => unplugged.labState.Text.StartsWith("固件更新失败"));
            Assert.Equal("固件更新失败: CONNECTTOUSB", unplugged.labState.Text);
            unplugged.Close();
        }
    }
}
