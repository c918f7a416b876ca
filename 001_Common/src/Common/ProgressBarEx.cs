/*
 * A progress bar painted by hand: a half-transparent white track covers the control, and a
 * half-transparent green bar over it has a width proportional to Value / Maximum. UserPaint sends
 * drawing to OnPaint, and double buffering avoids flicker.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    public class ProgressBarEx : ProgressBar
    {
        public int ValueEx;

        public ProgressBarEx()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle newRect = new Rectangle(0, 0, this.Width + 1, this.Height);
          
            SolidBrush trackBrush = new SolidBrush(Color.FromArgb(128, Color.White));
            e.Graphics.FillRectangle(trackBrush, 1, 2, this.Width, this.Height);
            // With width 200, Value 50 and Maximum 100: 201 * 0.5 = 100.5, truncated to 100, minus
            // 4 gives 96, and the bar is drawn 8 wider, so 104 pixels.
            newRect.Width = (int)(newRect.Width * ((double)Value / Maximum)) -4;

            //画进度条 
            SolidBrush fillBrush = new SolidBrush(Color.FromArgb(128, Color.Green));

            System.Diagnostics.Debug.WriteLine(newRect.Width.ToString());
            e.Graphics.FillRectangle(fillBrush, 1, 2, newRect.Width+8, newRect.Height);
            trackBrush.Dispose();
            fillBrush.Dispose();

            base.OnPaint(e);
        }
        
    }
}
