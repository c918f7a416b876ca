/*
 * Shared static colors, with both highlight colors derived from the border color through
 * RenderHelper.GetColor.
 */
using System.Drawing;

namespace Common
{
    class ColorTable
    {
        public static Color QQBorderColor = Color.LightBlue;
        /// <summary>
        /// Static initializers run in declaration order, so QQBorderColor must stay declared above
        /// this line.
        /// </summary>
        public static Color QQHighLightColor = RenderHelper.GetColor(ColorTable.QQBorderColor, 255, -63, -11, 23);
        public static Color QQHighLightInnerColor = RenderHelper.GetColor(ColorTable.QQBorderColor, 255, -100, -44, 1);
    }
}
