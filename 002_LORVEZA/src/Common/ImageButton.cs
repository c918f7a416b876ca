using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// A picture button: NormalImage, HoverImage on hover (PictureBoxEx), DownImage while pressed,
    /// and its Text drawn centred over the image.
    /// </summary>
    public class ImageButton : PictureBoxEx
    {
        public enum AcionColor
        {
            无 = 0,
            变色
        }

        public enum ButtonValue
        {
            无 = 0,
            Button_Apply,
            Button_Exit
        }

        public AcionColor action;
        public ButtonValue value;
        public int flag;
        public int id;
        public byte temptag;
        public DialogResult DialogResult;

        public ImageButton()
        {
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (DownImage != null && e.Button == MouseButtons.Left)
                Image = DownImage;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (DownImage != null)
                Image = ClientRectangle.Contains(e.Location) && HoverImage != null ? HoverImage : NormalImage;
            base.OnMouseUp(e);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (!string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(pe.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : Color.Gray,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }

    public class ImageButtonEx : ImageButton
    {
    }
}
