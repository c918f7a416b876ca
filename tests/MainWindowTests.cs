/*
 * Checks the main window's startup, device-change handling and buttons against the simulated
 * device. Start plugs the named device, refreshes program data and shows a new MainForm; Stop
 * closes it and releases the shared device object. DeviceChange hands WndProc a WM_DEVICECHANGE
 * message built by hand, so plugging and unplugging are tested without hardware.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Common;
using LORVEZA;
using Xunit;

namespace Tests
{
    public class MainWindowTests
    {
        static MainForm Start(string device)
        {
            MouseStandIn.Plug(device);
            ProgramData.Fresh();
            MainForm main = new MainForm();
            main.Show();
            return main;
        }

        static void Stop(MainForm main)
        {
            main.Close();
            MouseStandIn.Stop(DeviceInfo._findHidBll._myHid);
        }

        /// <summary>WM_DEVICECHANGE with a DEV_BROADCAST_DEVICEINTERFACE naming the device path.</summary>
        static void DeviceChange(MainForm main, int change, string path)
        {
            // The name is ASCII with a terminating 0, the narrow form of dbcc_name.
            byte[] name = Encoding.ASCII.GetBytes(path + "\0");
            // 28 bytes is the fixed head of DEV_BROADCAST_DEVICEINTERFACE: size, device type,
            // reserved and the 16-byte class GUID, with the name right after.
            IntPtr broadcast = Marshal.AllocHGlobal(28 + name.Length);
            // Zeroing the head leaves the reserved field and class GUID all zero.
            Marshal.Copy(new byte[28], 0, broadcast, 28);
            Marshal.WriteInt32(broadcast, 0, 28 + name.Length);
            // 5 is DBT_DEVTYP_DEVICEINTERFACE.
            Marshal.WriteInt32(broadcast, 4, 5);
            Marshal.Copy(name, 0, broadcast + 28, name.Length);
            // 0x219 is WM_DEVICECHANGE; the struct is freed only after WndProc returns, since the
            // window reads it during the call.
            ProgramData.Invoke(main, "WndProc", Message.Create(main.Handle, 0x219, (IntPtr)change, broadcast));
            Marshal.FreeHGlobal(broadcast);
        }

        [Fact]
        public void StartAndPlugInFindTheMouseAndReadItsMacrosAndSettings()
        {
            MainForm main = Start("mouse");
            string log = Environment.GetEnvironmentVariable("WIN32STUB_LOG");
            Func<string, int> sent = head => MouseStandIn.Log(log).Count(l => l.StartsWith("W 00 " + head));
            try
            {
                Assert.Equal("鼠标已连接", main.labState.Text);
                Assert.False(main.btnFirmware.Enabled);
                Assert.EndsWith("配置_1.xml", DeviceInfo.m_sCurConfigFile);
                Assert.Equal(9, main.myXml.myMouseEntityList.Count);
                Assert.Equal(21, main.myXml.MyLEDentity.ColorBuff.Length);
                Assert.Equal("开始", MyXML.liCurrentLan[29]);
                Assert.True(ProgramData.PumpUntil(() => sent("07 02") > 0 && sent("15 01") > 0));
                int names = sent("07 02"), settings = sent("15 01");

                Environment.SetEnvironmentVariable("WIN32STUB_DEVICE", "none");
                DeviceChange(main, 0x8004, DeviceInfo._findHidBll._myHid.myDevicePathMouseName);
                Assert.Equal("未找到鼠标", main.labState.Text);
                Environment.SetEnvironmentVariable("WIN32STUB_DEVICE", "mouse");
                // 0x8000 is DBT_DEVICEARRIVAL; even with an empty path it leads to a new search
                // that finds the mouse and repeats both reads, so the counts must rise past the
                // earlier ones.
                DeviceChange(main, 0x8000, "");
                Assert.True(ProgramData.PumpUntil(() => sent("07 02") > names && sent("15 01") > settings));
                Assert.Equal("鼠标已连接", main.labState.Text);
            }
            finally
            {
                Stop(main);
            }
        }

        [Fact]
        public void UpdateModeIsShownAndEnablesTheFirmwareButton()
        {
            MainForm main = Start("bootloader");
            try
            {
                Assert.Equal("固件更新模式", main.labState.Text);
                // In update mode the firmware button is enabled, while with the mouse plugged in
                // it is not, as the first test checks.
                Assert.True(main.btnFirmware.Enabled);
            }
            finally
            {
                Stop(main);
            }
        }

        [Fact]
        public void EachButtonOpensItsWindow()
        {
            MainForm main = Start("mouse");
            try
            {
                // CloseNextWindow returns the type of the window the click opens.
                Assert.Equal(typeof(LORVEZA.Mouse.G91ConfigSetting), ProgramData.CloseNextWindow(main.btnConfig.PerformClick));
                Assert.Equal(typeof(LORVEZA.Mouse.G91MacroEdit), ProgramData.CloseNextWindow(main.btnMacro.PerformClick));
                Assert.Equal(typeof(LORVEZA.子界面.G91LigitSetting), ProgramData.CloseNextWindow(main.btnLight.PerformClick));
                Assert.Equal(typeof(FL600.G91FrmMessageList), ProgramData.CloseNextWindow(main.btnMessage.PerformClick));
            }
            finally
            {
                Stop(main);
            }
        }
    }
}
