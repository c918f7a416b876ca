/*
 * Checks two codecs without a device: a macro name that Changecode encodes to 30 bytes and
 * ByteToString decodes, and a 65-byte lighting report parsed by LEDentity.
 */
using Common;
using Xunit;

namespace Tests
{
    public class HidCodecTests
    {
        [Fact]
        public void MacroNameSurvivesChangecodeThenByteToString()
        {
            HIDCommonClass hid = new HIDCommonClass();
            byte[] code = hid.Changecode(" 脚本_1 ");
            Assert.Equal(30, code.Length);
            // The surrounding spaces are dropped and each character takes two bytes, high byte
            // first: '_' gives 00 5F and '1' gives 00 31.
            Assert.Equal(new byte[] { 0x81, 0x1A, 0x67, 0x2C, 0x00, 0x5F, 0x00, 0x31 }, new byte[] { code[0], code[1], code[2], code[3], code[4], code[5], code[6], code[7] });
            Assert.Equal("脚本_1", hid.ByteToString(code));
        }

        [Fact]
        public void LightingReportMapsModeIndexToMode()
        {
            byte[] report = new byte[65];
            report[14] = 2;
            report[21] = 0xFF;
            report[41] = 0x10;
            // Byte 14 holds the mode index and bytes 21 to 41 the 21 colour bytes.
            LEDentity led = new LEDentity(report);
            Assert.Equal(LEDentity.LightMode.七彩循环, led.Mode);
            Assert.Equal(21, led.ColorBuff.Length);
            Assert.Equal(0xFF, led.ColorBuff[0]);
            Assert.Equal(0x10, led.ColorBuff[20]);
        }
    }
}
