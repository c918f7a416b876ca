using System;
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

        [Fact]
        public void StartFindsTheMouseAndLoadsTheCurrentProfile()
        {
            MainForm main = Start("mouse");
            try
            {
                Assert.Equal("鼠标已连接", main.labState.Text);
                Assert.False(main.btnFirmware.Enabled);
                Assert.EndsWith("配置_1.xml", DeviceInfo.m_sCurConfigFile);
                Assert.Equal(9, main.myXml.myMouseEntityList.Count);
                Assert.Equal(21, main.myXml.MyLEDentity.ColorBuff.Length);
                Assert.Equal("开始", MyXML.liCurrentLan[29]);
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
