using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// A colour swatch: filled with UserColor, framed while it is the current one.
    /// </summary>
    public class ROGColorPicBox : PictureBox
    {
        Color userColor;
        bool currentColor;

        public Color UserColor
        {
            get { return userColor; }
            set { userColor = value; Invalidate(); }
        }

        public bool CurrentColor
        {
            get { return currentColor; }
            set { currentColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            using (SolidBrush brush = new SolidBrush(userColor))
                pe.Graphics.FillRectangle(brush, ClientRectangle);
            if (currentColor)
                using (Pen pen = new Pen(Color.White, 2))
                    pe.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
        }
    }

    public class ROGColorPicKerEx : PictureBox
    {
    }

    public class G91ProPanelEx : Panel
    {
    }

    public class PanelEx : Panel
    {
    }

    public class QQCheckBox : CheckBox
    {
    }
}
