// Stand-in for the outside skin library DSkin, which can't be had: a drawn scroll bar with arrows
// and a thumb, with only the members Program uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Controls
{
    public class DSkinScrollBar : Control
    {
        int minimum, maximum = 100, value, dragOffset = -1;

        public DSkinScrollBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SmallChange = 1;
            LargeChange = 10;
            ArrowHeight = 12;
            ScrollBarLenght = 20;
            ShowArrow = true;
            ScrollBarNormalColor = Color.DarkGreen;
            ArrowNormalColor = Color.DarkGreen;
        }

        public event EventHandler ValueChanged;

        public int ArrowHeight { get; set; }
        public Color ArrowHoverColor { get; set; }
        public Color ArrowNormalColor { get; set; }
        public Color ArrowPressColor { get; set; }
        public int ArrowScrollBarGap { get; set; }
        public int LargeChange { get; set; }
        public int SmallChange { get; set; }
        public Orientation Orientation { get; set; }
        public Color ScrollBarHoverColor { get; set; }
        public Image ScrollBarHoverImage { get; set; }
        public int ScrollBarLenght { get; set; }
        public Color ScrollBarNormalColor { get; set; }
        public Image ScrollBarNormalImage { get; set; }
        public int ScrollBarPadding { get; set; }
        public Padding ScrollBarPartitionWidth { get; set; }
        public Color ScrollBarPressColor { get; set; }
        public Image ScrollBarPressImage { get; set; }
        public bool ShowArrow { get; set; }

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; Value = this.value; }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; Value = this.value; }
        }

        /// <summary>Kept within Minimum..Maximum; ValueChanged is raised when it changes.</summary>
        public int Value
        {
            get { return value; }
            set
            {
                int v = Math.Max(minimum, Math.Min(maximum, value));
                if (v == this.value) return;
                this.value = v;
                Invalidate();
                if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            }
        }

        int Arrow { get { return ShowArrow ? ArrowHeight : 0; } }
        int Length { get { return Orientation == Orientation.Vertical ? Height : Width; } }
        int Track { get { return Math.Max(1, Length - 2 * Arrow - ScrollBarLenght); } }
        int ThumbStart { get { return Arrow + (maximum > minimum ? (value - minimum) * Track / (maximum - minimum) : 0); } }

        Rectangle Part(int start, int length)
        {
            return Orientation == Orientation.Vertical ? new Rectangle(0, start, Width, length) : new Rectangle(start, 0, length, Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush arrow = new SolidBrush(ArrowNormalColor))
            using (SolidBrush thumb = new SolidBrush(ScrollBarNormalColor))
            {
                if (ShowArrow)
                {
                    e.Graphics.FillRectangle(arrow, Part(0, Arrow));
                    e.Graphics.FillRectangle(arrow, Part(Length - Arrow, Arrow));
                }
                e.Graphics.FillRectangle(thumb, Part(ThumbStart, ScrollBarLenght));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int at = Orientation == Orientation.Vertical ? e.Y : e.X;
            if (at < Arrow) Value -= SmallChange;
            else if (at >= Length - Arrow) Value += SmallChange;
            else if (at < ThumbStart) Value -= LargeChange;
            else if (at >= ThumbStart + ScrollBarLenght) Value += LargeChange;
            else dragOffset = at - ThumbStart;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragOffset < 0 || e.Button != MouseButtons.Left) return;
            int at = (Orientation == Orientation.Vertical ? e.Y : e.X) - dragOffset - Arrow;
            Value = minimum + at * (maximum - minimum) / Track;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragOffset = -1;
            base.OnMouseUp(e);
        }
    }
}
