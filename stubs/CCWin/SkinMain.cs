// Stand-in for the outside skin library CCWin, which can't be had: the borderless skinned window
// base class, with only the members Program uses.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
    public class SkinMain : Form
    {
        Image skinBack;
        Point dragFrom;

        public SkinMain()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackgroundImageLayout = ImageLayout.Stretch;
            SkinMobile = true;
        }

        /// <summary>The window's background picture; the window takes its size.</summary>
        public Image SkinBack
        {
            get { return skinBack; }
            set
            {
                skinBack = value;
                BackgroundImage = value;
                if (value != null) ClientSize = value.Size;
            }
        }

        /// <summary>Whether the window can be dragged by its body.</summary>
        public bool SkinMobile { get; set; }

        public bool SkinShowInTaskbar
        {
            get { return ShowInTaskbar; }
            set { ShowInTaskbar = value; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            dragFrom = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (SkinMobile && e.Button == MouseButtons.Left)
                Location = new Point(Location.X + e.X - dragFrom.X, Location.Y + e.Y - dragFrom.Y);
            base.OnMouseMove(e);
        }
    }
}
