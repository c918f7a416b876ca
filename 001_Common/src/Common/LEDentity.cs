/*
 * Holds one set of lighting settings read from a byte buffer: a mode, three frame speeds,
 * ColorIndex, LightBreather, CustomizeColorIndex and a 21-byte color block. The parameterless
 * constructor leaves every field at zero or null. The other two constructors decode fixed offsets,
 * starting at byte 14 or at byte 27, and map the raw mode byte onto LightMode.
 */
namespace Common
{
    public class LEDentity 
    {
        /// <summary>
        /// 灯光模式:0:常亮，1：呼吸，2：光谱，3：关闭，4：用户自定义
        /// </summary>
        public enum LightMode
        {
            关闭 = 0,
            常亮 = 1,
            呼吸 = 2,
            七彩循环 = 3,
            用户自定义 = 4,
        }

        /// <summary>
        /// Defaults to 关闭, the enum's zero value. Mode also keeps it when the raw mode byte is
        /// above 4.
        /// </summary>
        private LightMode _mode;

        /// <summary>
        /// 灯光模式:0:常亮，1：呼吸，2：光谱，3：关闭，4：用户自定义
        /// </summary>
        public LightMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// The raw mode byte as read, kept even when it is outside 0 to 4. It often differs from
        /// (int)Mode, because the byte is not the enum value.
        /// </summary>
        private int _modeIndex;
        /// <summary>
        /// 灯光模式:0:常亮，1：呼吸，2：光谱，3：关闭，4：用户自定义
        /// </summary>
        public int ModeIndex
        {
            get { return _modeIndex; }
            set { _modeIndex = value; }
        }

        private int _colorIndex;

        /// <summary>
        /// 灯光颜色
        /// </summary>
        public int ColorIndex
        {
            get { return _colorIndex; }
            set { _colorIndex = value; }
        }

        private int _LightBreather;
        /// <summary>
        /// 灯光亮度
        /// </summary>
        public int LightBreather
        {
            get { return _LightBreather; }
            set { _LightBreather = value; }
        }

        /// <summary>
        /// The constructors copy it out of the source buffer, so later changes to that buffer don't
        /// reach it. The setter stores the given array itself.
        /// </summary>
        private byte[] _colorBuff;

        public byte[] ColorBuff
        {
            get { return _colorBuff; }
            set
            {
                _colorBuff = value;

            }
        }
        /// <summary>
        /// 渐暗速度
        /// </summary>
        private int _breatherFrame;
        public int BreatherFrame
        {
            get { return _breatherFrame; }
            set { _breatherFrame = value; }
        }
        /// <summary>
        /// 变色速度
        /// </summary>
        private int _colorCycleFrame;
        public int ColorCycleFrame
        {
            get { return _colorCycleFrame; }
            set { _colorCycleFrame = value; }
        }
        /// <summary>
        /// 自定义速度
        /// </summary>
        private int _customerFrame;
        public int customerFrame
        {
            get { return _customerFrame; }
            set { _customerFrame = value; }
        }

        /// <summary>
        /// 自定义颜色
        /// </summary>
        private int _customizeColorIndex;
        public int CustomizeColorIndex
        {
            get { return _customizeColorIndex; }
            set { _customizeColorIndex = value; }
        }

        public LEDentity()
        { }

        /// <summary>
        /// Needs at least 42 bytes: the fields come from bytes 14 to 20 and the color block from
        /// bytes 21 to 41, and a shorter buffer throws.
        /// </summary>
        public LEDentity(byte[] outbyte)
        {

            ModeIndex = outbyte[14];
            // Byte 0 maps to 常亮, 1 to 呼吸, 2 to 七彩循环, 3 to 关闭 and 4 to 用户自定义. So a 0 gives 常亮,
            // whose enum value is 1.
            if (ModeIndex == 0)
            {
                Mode = LightMode.常亮;
            }
            else if (ModeIndex == 1)
            {
                Mode = LightMode.呼吸;
            }
            else if (ModeIndex == 2)
            {
                Mode = LightMode.七彩循环;
            }
            else if (ModeIndex == 3)
            {
                Mode = LightMode.关闭;
            }
            else if (ModeIndex == 4)
            {
                Mode = LightMode.用户自定义;
            }
            BreatherFrame = outbyte[15];
            ColorCycleFrame = outbyte[16];
            customerFrame = outbyte[17];
            ColorIndex = outbyte[18];
            LightBreather = outbyte[19];
            CustomizeColorIndex = outbyte[20];
            // 63 - 42 is 21 bytes.
            int colorLenth = 63 - 42;
            ColorBuff = new byte[colorLenth];
            System.Array.Copy(outbyte, 21, ColorBuff, 0, colorLenth);
        }

        /// <summary>
        /// Reads the same fields at later offsets: mode at 27, speeds at 28 to 30, color values at
        /// 31 to 33 and the color block at 34 to 54. The buffer therefore needs at least 55 bytes.
        /// </summary>
        public LEDentity(byte[] outbyte, bool iss)
        {
            // Uses the same mapping as the other constructor: a 3 at byte 27 gives 关闭 while
            // ModeIndex stays 3.
            if (outbyte[27] == 0)
            {
                Mode = LightMode.常亮;
            }
            else if (outbyte[27] == 1)
            {
                Mode = LightMode.呼吸;
            }
            else if (outbyte[27] == 2)
            {
                Mode = LightMode.七彩循环;
            }
            else if (outbyte[27] == 3)
            {
                Mode = LightMode.关闭;
            }
            else if (outbyte[27] == 4)
            {
                Mode = LightMode.用户自定义;
            }
            ModeIndex = outbyte[27];
            ColorIndex = outbyte[31];
            LightBreather = outbyte[32];
            CustomizeColorIndex = outbyte[33];
            int colorLenth = 21;
            ColorBuff = new byte[colorLenth];
            System.Array.Copy(outbyte, 34, ColorBuff, 0, colorLenth);
            BreatherFrame = outbyte[28];
            ColorCycleFrame = outbyte[29];
            customerFrame = outbyte[30];
        }
    }
}
