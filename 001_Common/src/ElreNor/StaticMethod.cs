using System.Drawing;
using System.Windows.Forms;

namespace ElreNor
{
    public static class StaticMethod
    {
        /// <summary>
        /// Draws a combo box's selected text at the left of rect, with two spaces of padding.
        /// </summary>
        public static void DrawComboBoxText(string text, Font font, ref Graphics g, ref Rectangle rect, Color foreColor, RightToLeft rightToLeft)
        {
            DrawText("  " + text, font, ref g, ref rect, foreColor, rightToLeft, ContentAlignment.MiddleLeft);
        }

        /// <summary>
        /// Draws text in rect with the given alignment.
        /// </summary>
        public static void DrawText(string text, Font font, ref Graphics g, ref Rectangle rect, Color foreColor, RightToLeft rightToLeft, ContentAlignment align)
        {
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            switch (align)
            {
                case ContentAlignment.MiddleCenter: flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.MiddleRight: flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter; break;
                default: flags |= TextFormatFlags.Left | TextFormatFlags.VerticalCenter; break;
            }
            if (rightToLeft == RightToLeft.Yes) flags |= TextFormatFlags.RightToLeft;
            TextRenderer.DrawText(g, text, font, rect, foreColor, flags);
        }
    }
}
