using System.Drawing;

namespace Common
{
    public static class RenderHelper
    {
        /// <summary>
        /// The base colour shifted by the given amounts, each channel kept within 0..255.
        /// </summary>
        public static Color GetColor(Color baseColor, int a, int r, int g, int b)
        {
            return Color.FromArgb(Clamp(a), Clamp(baseColor.R + r), Clamp(baseColor.G + g), Clamp(baseColor.B + b));
        }

        static int Clamp(int value)
        {
            return value < 0 ? 0 : (value > 255 ? 255 : value);
        }
    }
}
