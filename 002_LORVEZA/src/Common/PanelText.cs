/*
 * A Panel that paints MessageText itself in blue, double-buffered and repainted in full on resize.
 * When isTitle is true, the text is measured with the control's Font and centred in the panel.
 * Otherwise it is laid out in a fixed inset rectangle with a 9-point 微软雅黑 font that is created for
 * each paint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Common
{
    /// <summary>
    /// 显示消息文本
    /// </summary>
    public class PanelText : Panel
    {
        /// <summary> 消息文本 </summary>
        public string MessageText
        {
            get;
            set;
        }

        /// <summary> 是否为标题
        /// 标题 文本在 button中央
        /// </summary>
        public bool isTitle
        {
            get;
            set;
        }
        public PanelText()
        {
            SetStyles();
        }
        private void SetStyles()
        {
            // With UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer, OnPaint draws
            // through a buffer, so the text doesn't flicker. ResizeRedraw repaints the whole panel
            // on resize, which the centred title needs.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
        }

        /// <summary> Textbox 文本区域 </summary>
        RectangleF MessageTextRect;

        protected override void OnPaint(PaintEventArgs e)
        {
            // The text is drawn before base.OnPaint, so handlers of the Paint event draw over it.
            DrawMessageText(e.Graphics, e);
            base.OnPaint(e);
        }

        #region draw msg

        private void DrawMessageText(Graphics g, PaintEventArgs pe)
        {
            SizeF dragTextSize;
            PointF dragTextPt;

            Font f;
            if (isTitle)
            {
                dragTextSize = pe.Graphics.MeasureString(MessageText, Font);
                // Example: with Width 200, Height 40 and text measuring 80 by 16, the origin is
                // (100 − 40, 20 − 8) = (60, 12).
                dragTextPt = new PointF((Width / 2) - (dragTextSize.Width / 2), (Height / 2) - (dragTextSize.Height / 2));
                MessageTextRect = new RectangleF(dragTextPt.X, dragTextPt.Y, dragTextSize.Width, dragTextSize.Height);
                f = Font;
            }
            else
            {

                dragTextSize = pe.Graphics.MeasureString(MessageText, Font);
                // The rectangle starts 20 from the left and 10 from the top. Its width reaches the
                // right edge (20 + Width − 20), and it leaves 10 at the bottom.
                MessageTextRect = new RectangleF(20, 10, Width - 20, Height - 20);
                f = new Font("微软雅黑", 9);
            }

            using (StringFormat sft = new StringFormat())
            {
                // NoClip lets glyphs extend past the rectangle instead of being cut. EllipsisWord
                // ends text that doesn't fit at a whole word followed by an ellipsis.
                sft.FormatFlags = StringFormatFlags.NoClip;
                sft.Trimming = StringTrimming.EllipsisWord;

                g.DrawString(MessageText, f, Brushes.Blue, MessageTextRect, sft);
            }
            // Only the font made for this paint is released; Font belongs to the control.
            if (!isTitle) f.Dispose();
        }


        #endregion DrawText

    }


}
