/*
 * Tests the lighting window opened from the main window against the simulated mouse. xUnit builds
 * a new instance for each test, so each test gets a freshly plugged mouse, fresh program data and
 * a new main and lighting window, and Dispose closes both and stops the device. Controls are
 * reached by field name through ProgramData. KeptReport reads back the 15 report the mouse stores,
 * so a test can check what Apply or Reset sent. Combo index 2 is the custom mode, sent as mode
 * byte 4; index 3 is 七彩循环, sent as 2.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using LORVEZA;
using LORVEZA.子界面;
using Xunit;

namespace Tests
{
    public class LightingWindowTests : IDisposable
    {
        readonly string log;
        readonly MainForm main;
        readonly G91LigitSetting light;
        readonly HIDCommonClass hid = DeviceInfo._findHidBll._myHid;

        public LightingWindowTests()
        {
            log = MouseStandIn.Plug("mouse");
            ProgramData.Fresh();
            main = new MainForm();
            main.Show();
            light = (G91LigitSetting)ProgramData.Invoke(main, "NewLightWindow");
            light.Show();
        }

        public void Dispose()
        {
            light.IsPlay = false;
            light.Close();
            main.Close();
            MouseStandIn.Stop(hid);
        }

        T Part<T>(string name) { return ProgramData.Field<T>(light, name); }

        /// <summary>The 15 report the mouse keeps, as it answers 15 01.</summary>
        byte[] KeptReport()
        {
            byte[] kept = null;
            // The buffer is cloned so the returned array is the test's own copy.
            HIDCommonClass.GetSynchronization handler = buff => kept = (byte[])buff.Clone();
            hid.GetSynchronization_Event += handler;
            hid.GetSynchronizationBuff();
            ProgramData.PumpUntil(() => kept != null);
            // Unsubscribing stops later 15 replies from writing into kept.
            hid.GetSynchronization_Event -= handler;
            return kept;
        }

        [Fact]
        public void ApplySendsTheChosenModeAndColoursAndAReopenedWindowShowsThem()
        {
            Part<ComboBox>("myEffect").SelectedIndex = 2;
            ProgramData.Click(Part<Control>("Color3"));
            ProgramData.Click(Part<Control>("panelsepu"));
            Color picked = light.ColorList[light.Index].UserColor;
            Assert.NotEqual(Color.Black.ToArgb(), picked.ToArgb());

            // Apply shows a G91Message, which is answered with OK.
            Assert.Equal(typeof(LORVEZA.小界面.G91Message), ProgramData.AnswerNextWindow(() => ProgramData.Click(Part<Control>("btnApp")), DialogResult.OK));

            byte[] kept = KeptReport();
            Assert.Equal(4, kept[14]);
            // The selection byte must be 0x7B, that is 0x7F with bit 2 (value 4) cleared.
            Assert.Equal(0x7F & ~4, kept[20]);
            // The picked colour sits at 21 + 3 * Index as R, G, B.
            Assert.Equal(new[] { picked.R, picked.G, picked.B }, kept.Skip(21 + 3 * light.Index).Take(3));
            MyXML profile = new MyXML();
            profile.ReadCurrentProfile(DeviceInfo.m_sCurConfigFile);
            Assert.Equal(LEDentity.LightMode.用户自定义, profile.MyLEDentity.Mode);
            // The profile keeps the same 21 colour bytes that were sent, bytes 21 to 41 of the
            // report.
            Assert.Equal(kept.Skip(21).Take(21), profile.MyLEDentity.ColorBuff);

            light.IsPlay = false;
            light.Close();
            Assert.Equal(LEDentity.LightMode.用户自定义, light.LEDentity.Mode);
            // Main's profile is reread so the next window starts from what Apply saved.
            ProgramData.Field<MyXML>(main, "myXml").ReadCurrentProfile(DeviceInfo.m_sCurConfigFile);
            using (G91LigitSetting again = (G91LigitSetting)ProgramData.Invoke(main, "NewLightWindow"))
            {
                again.Show();
                Assert.Equal(2, ProgramData.Field<ComboBox>(again, "myEffect").SelectedIndex);
                ProgramData.AnswerNextWindow(() => ProgramData.Click(ProgramData.Field<Control>(again, "btnApp")), DialogResult.OK);
                // The reopened window sends custom mode again, byte 14 = 4.
                Assert.Equal(4, KeptReport()[14]);
                again.IsPlay = false;
            }
        }

        [Fact]
        public void EffectsSetTheModeAndTheirControlsAndCancelRestoresTheOpeningMode()
        {
            LEDentity.LightMode opening = light.LEDentity.Mode;
            ComboBox effect = Part<ComboBox>("myEffect");
            effect.SelectedIndex = 3;
            // Choosing an effect changes LEDentity.Mode at once, before anything is applied.
            Assert.Equal(LEDentity.LightMode.七彩循环, light.LEDentity.Mode);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), light.ColorList[0].UserColor.ToArgb());
            Assert.All(light.DefaultColor, preset => Assert.False(preset.Enabled));

            effect.SelectedIndex = 4;
            Assert.Equal(LEDentity.LightMode.关闭, light.LEDentity.Mode);
            Assert.False(Part<Control>("myBrightnessBar").Enabled);
            Assert.Equal(0, Part<TrackBar>("trackR").Value);

            effect.SelectedIndex = 2;
            Assert.Equal(LEDentity.LightMode.用户自定义, light.LEDentity.Mode);
            Assert.Equal(new[] { "低", "中", "高" }, Part<ComboBox>("mycolorTempo").Items.Cast<string>());

            // Cancel hides the window and puts back the mode it opened with.
            ProgramData.Click(Part<Control>("btnCanlen"));
            Assert.False(light.Visible);
            Assert.Equal(opening, light.LEDentity.Mode);
        }

        [Fact]
        public void CustomWithNoSavedSelectionSendsTheTwoSwatchesItShows()
        {
            // The fixture's window is closed first, so the edited profile is the one the new
            // window reads.
            light.IsPlay = false;
            light.Close();
            // 127 is 0x7F, all seven bits set; 0 leaves no saved selection.
            File.WriteAllText(DeviceInfo.m_sCurConfigFile, File.ReadAllText(DeviceInfo.m_sCurConfigFile).Replace("CustomizeColorIndex=\"127\"", "CustomizeColorIndex=\"0\""));
            ProgramData.Field<MyXML>(main, "myXml").ReadCurrentProfile(DeviceInfo.m_sCurConfigFile);
            using (G91LigitSetting custom = (G91LigitSetting)ProgramData.Invoke(main, "NewLightWindow"))
            {
                custom.Show();
                ProgramData.Field<ComboBox>(custom, "myEffect").SelectedIndex = 2;
                Assert.Equal(new[] { true, true, false }, custom.ColorList.Take(3).Select(c => c.CurrentColor));
                ProgramData.AnswerNextWindow(() => ProgramData.Click(ProgramData.Field<Control>(custom, "btnApp")), DialogResult.OK);
                // The two swatches shown as current go out as bits 0 and 1: 1 + 2 = 3.
                Assert.Equal(3, KeptReport()[20]);
                custom.IsPlay = false;
            }
        }

        [Fact]
        public void ResetSendsTheDefaultsAndStoresThemInTheProfile()
        {
            Part<ComboBox>("myEffect").SelectedIndex = 4;
            ProgramData.Click(Part<Control>("btnReset"));
            byte[] kept = KeptReport();
            // From byte 14: mode 2, the other default bytes, 0x7F at byte 20, then the first
            // colour 255, 0, 0, the red that 七彩循环 puts in its first swatch.
            Assert.Equal(new byte[] { 2, 30, 30, 30, 1, 255, 0x7F, 255, 0, 0 }, kept.Skip(14).Take(10));
            // Reset moves the combo from off (index 4) to index 3, 七彩循环, matching the mode byte 2
            // above.
            Assert.Equal(3, Part<ComboBox>("myEffect").SelectedIndex);
            MyXML profile = new MyXML();
            profile.ReadCurrentProfile(DeviceInfo.m_sCurConfigFile);
            Assert.Equal(LEDentity.LightMode.七彩循环, profile.MyLEDentity.Mode);
            Assert.Equal(kept.Skip(21).Take(21), profile.MyLEDentity.ColorBuff);
        }
    }
}
