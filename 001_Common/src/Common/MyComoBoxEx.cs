/*
 * Draws a drop-down combo box whose face is a bitmap that changes with mouse and enabled state.
 * The mouse handlers set _state and invalidate the control. Each invalidation runs SetReion,
 * which, after creation or a resize, scales a four-corner polygon from image pixels to control
 * pixels. OnPaint then picks a background bitmap by _state, overlays gradients built from that
 * polygon, and draws the selected item's text through DrawComboBoxText. OnDrawItem paints the list
 * entries separately.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElreNor;
using CalculateShape = ElreNor.CalculateShape;
namespace Common
{
    #region 自定义下拉框
    public class MyComoBoxEx : ComboBox
    {
        private const int WS_VSCROLL = 0x00200000;
        //下拉列表框属性  
        private const int Winding = 0x0002;
        
        public const int FormWidth = 160;
        public const int FormHeight = 18;

        /// <summary>
        /// The current visual state, set by the mouse handlers and read by OnPaint; it starts as
        /// MouseLeave, so the first paint uses the normal bitmap.
        /// </summary>
        private State _state = State.MouseLeave;
        private Point[] _ptArray;
        /// <summary>
        /// These hold the ratio of control size to normal-image size and are set in SetReion; for
        /// example, a 160-pixel-wide control over a 320-pixel-wide image gives 0.5.
        /// </summary>
        private float _widthScale;
        private float _heightScale;


        /// <summary>
        /// Accumulates the scaled polygon; OnSizeChanged resets it so polygons from earlier sizes
        /// don't pile up in one path.
        /// </summary>
        readonly GraphicsPath _path = new GraphicsPath();
        /// <summary>
        /// The polygon and _path are built on the first invalidation and again after each resize.
        /// </summary>
        private bool _mBIsFirstSetReion = true;
        private int _RgnRadius = 2;
        private int _RegionSpace = 0;


        private string strDarkImg = "ElreNor.Image.BtnComboBoxDark.png";
        private string strLightImg = "ElreNor.Image.BtnComboBoxLight.png";
       
        //着色资源
        public Bitmap BtnNormalStateBgImg = Resource1.MyComboxExNoraml;
        /// <summary>
        /// Both bitmaps are public and can be replaced; SetReion falls back to the combo-box
        /// resources if either is null, and Dispose disposes whichever two are held.
        /// </summary>
        public Bitmap BtnLightStateBgImg = Resource1.MyComBoxHover;

        public MyComoBoxEx()
        {
            // DropDownList keeps the text uneditable, and UserPaint with double buffering lets
            // OnPaint draw the whole face without flicker.
            DropDownStyle = ComboBoxStyle.DropDownList;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            _state = State.MouseEnter;
            Invalidate();
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            _state = State.MouseLeave;
            Invalidate();
            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button changes state; presses of other buttons return before
            // base.OnMouseDown runs.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left) return;
            _state = State.MouseDown;
            Invalidate();
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any release repaints, but only a left release switches to MouseUp, which adds the
            // gradient overlay in OnPaint.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                _state = State.MouseUp;
            }
            Invalidate();
            base.OnMouseUp(e);
        }
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Runs before each repaint so that _ptArray exists when OnPaint needs it; SetReion
            // does work only while its flag is set.
            SetReion();
            base.OnInvalidated(e);
        }

        //获取绘制形状，动态计算对应的区域
        public void SetReion()
        {
                // The flag guards the work, so repeated invalidations reuse the same polygon until
                // OnSizeChanged sets the flag again.
                if (_mBIsFirstSetReion)
            {
                float width = Width;
                float height = Height;

                // If either bitmap is missing, both are replaced to keep the pair matched; the
                // scale below is always taken from the normal image.
                if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
                {
                    BtnNormalStateBgImg = Resource1.BtnComboBoxDark;
                    BtnLightStateBgImg = Resource1.BtnComboBoxLight;
                }

                float imageWidth = BtnNormalStateBgImg.Width;
                float imageHeight = BtnNormalStateBgImg.Height;

                // Worked example: a 160x18 control over an image 320 wide and 36 high gives scales
                // of 0.5 and 0.5, so the corner (344,72) maps to (172,36).
                _widthScale = width / imageWidth;
                _heightScale = height / imageHeight;

                // These are the four corners of a rectangle in image pixels, scaled to control
                // pixels and truncated toward zero by the int casts.
                _ptArray = new[]{
                    new Point{ X=(int)(0 * _widthScale),Y=(int)(0*_heightScale)},
                    new Point{ X=(int)(344 *_widthScale),Y=(int)(0*_heightScale)},
                    new Point{ X=(int)(344 *_widthScale),Y=(int)(72*_heightScale)},
                    new Point{ X=(int)(0 * _widthScale),Y=(int)(72*_heightScale)}
                };
                _path.AddPolygon(_ptArray);
                _mBIsFirstSetReion = false;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            SuspendLayout();
            try
            {
                // Without a normal bitmap nothing is drawn, which leaves the control face blank.
                if (BtnNormalStateBgImg == null)
                {
                    return;
                }
                // Disable overrides any state; once enabled again the normal look returns.
                if (Enabled == false) { _state = State.Disable; }
                else if (_state == State.Disable) { _state = State.MouseLeave; }
                Graphics graphics = e.Graphics;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                var rect = new Rectangle(0, 0, Width, Height);
                // This equals Rectangle.Empty only when both Width and Height are 0; a control
                // with just one zero dimension still goes on to draw.
                if (rect == Rectangle.Empty)
                {
                    return;
                }
                // The two paths come from CalculateShape.GetOffSetGraphicsPath on _ptArray with
                // arguments 1 and 2. The first carries the vertical light-blue-to-clear overlay.
                // The second is filled with the path gradient only in the Enable state.
                GraphicsPath path = CalculateShape.GetOffSetGraphicsPath(1, _ptArray);
                var lineGradientBrush = new
                    LinearGradientBrush
                    (rect,
                    Color.FromArgb(85, Color.LightBlue),
                    Color.FromArgb(0, Color.White),
                    LinearGradientMode.Vertical);

                GraphicsPath pathPoints = CalculateShape.GetOffSetGraphicsPath(2, _ptArray);

                var pgb = new PathGradientBrush(pathPoints) {CenterColor = ControlPaint.DarkDark(Color.LightBlue)};
                pgb.SurroundColors = new[] {Color.Gray};

                var pen = new Pen(Color.LightBlue, 2);
                // Every state draws a background bitmap and then the selected item's text.
                // MouseEnter and MouseDown use the light bitmap. MouseEnter and MouseUp add the
                // gradient overlay, MouseDown adds a 2-pixel border, and Enable fills the path
                // gradient underneath the bitmap.
                switch (_state)
                {
                    case State.MouseEnter:
          
                        graphics.DrawImage(BtnLightStateBgImg, rect);
                        if (SelectedItem != null)
                        {
                            DrawComboBoxText(
                                SelectedItem.ToString(),
                                Font, ref graphics,
                                ref rect, ForeColor,
                                RightToLeft);
                        }
                        // The overlay is drawn after the text, so it tints the text as well.
                        graphics.FillPath(lineGradientBrush, path);
                        break;
                    case State.MouseDown:
                        graphics.DrawImage(BtnLightStateBgImg, rect);
                        graphics.DrawRectangle(pen, rect);
                        if (SelectedItem != null)
                        {
                            DrawComboBoxText(
                                SelectedItem.ToString(),
                                Font, ref graphics,
                                ref rect,
                                ForeColor,
                                RightToLeft);
                        }
                        break;
                    case State.MouseLeave:
                        graphics.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null)
                        {
                            DrawComboBoxText(
                                SelectedItem.ToString(),
                                Font,
                                ref graphics,
                                ref rect,
                                ForeColor,
                                RightToLeft);
                        }
                        break;
                    case State.MouseUp:
                        graphics.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null)
                        {
                            DrawComboBoxText(
                                SelectedItem.ToString(),
                                Font,
                                ref graphics,
                                ref rect,
                                ForeColor,
                                RightToLeft);
                        }
                        graphics.FillPath(lineGradientBrush, path);
                        break;
                    case State.Enable:
                        graphics.FillPath(pgb, pathPoints);
                        graphics.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null)
                        {
                            DrawComboBoxText(
                                SelectedItem.ToString(),
                                Font,
                                ref graphics,
                                ref rect,
                                ForeColor, RightToLeft);
                        }
                        break;
                    case State.Disable:
                        graphics.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null)
                        {
                            DrawComboBoxText(SelectedItem.ToString(), Font, ref graphics, ref rect, ForeColor, RightToLeft);
                        }
                        break;
                }
                // The paths, brushes and pen are created on every paint and released here once the
                // chosen state is drawn.
                path.Dispose();
                lineGradientBrush.Dispose();
                pathPoints.Dispose();
                pgb.Dispose();
                pen.Dispose();
            }
            catch { }
            finally
            {
                // Also after the early returns, so every SuspendLayout is matched.
                ResumeLayout(false);
            }
        }

        public void DrawComboBoxText(
            string text,
            Font font,
            ref Graphics _graphics,
            ref Rectangle rect,
            Color foreColor,
            RightToLeft rightToLeft)
        {
            // A copy is passed by ref, so whatever DrawText does to its rectangle never reaches
            // the caller's rect.
            var textRectangle = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
            // The two leading spaces give the text a left inset, matching the list entries drawn
            // in OnDrawItem.
            StaticMethod.DrawText(
                "  " + text,
                font,
                ref _graphics,
                ref textRectangle,
                foreColor,
                rightToLeft,
                ContentAlignment.MiddleLeft);
        }


        /// <summary>
        /// 绘制下拉项
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle rect = e.Bounds;
            // An index of -1 means there is no item to draw; the second check also rejects any
            // other negative index.
            if (e.Index == -1)
                return;
            if (e.Index < 0)
                return;
            //当是第一项或者索引大于等于0时  
            Rectangle rect1 = rect;
            // Setting rect1's width to its left edge makes its Right equal twice Left, and rect.X
            // moves there: a Bounds.X of 0 stays 0, and a Bounds.X of 2 becomes 4.
            rect1.Width = rect1.Left;
            rect.X = rect1.Right;
            //取出当前的值  
            var text = Items[e.Index].ToString();
            //创建字符串格式化对象  
            var sf = new StringFormat();
            //设置呈现格式--左对齐  
            sf.Alignment = StringAlignment.Near;
            //创建刷子对象  
            using (var brush = new SolidBrush(BackColor))
            {
                //颜色使用黑色  
                if ((e.State & DrawItemState.Focus) == 0)
                {
                    // Unfocused entries get one dark fill and the focused entry a dark green one;
                    // both then draw the text in ForeColor, 3 pixels lower than the bounds.
                    brush.Color = Color.FromArgb(0, 15, 15);
                    Rectangle fillRect = new Rectangle( rect.X,rect.Y,rect.Width,rect.Height);
                    e.Graphics.FillRectangle(brush, fillRect);
                    brush.Color = ForeColor;
                    Rectangle drawRect = new Rectangle( rect.X,rect.Y+3,rect.Width,rect.Height);
                    //绘制文字  
                    e.Graphics.DrawString("  " + text, Font, brush, drawRect, sf);
                }
                else
                {
                    //当选中的时候  
                    brush.Color = Color.FromArgb(32, 65, 32);
                    Rectangle fillRect = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
                    e.Graphics.FillRectangle(brush, fillRect);
                    brush.Color = ForeColor;
                    Rectangle drawRect = new Rectangle(rect.X, rect.Y + 3, rect.Width, rect.Height);
                    //绘制文字  
                    e.Graphics.DrawString("  " + text, Font, brush, drawRect, sf);
                }
            }
            // The StringFormat is disposed by hand after the using block, which disposes only the
            // brush.
            sf.Dispose();
        } 

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes whichever bitmaps the two public fields hold at this point, including
                // any assigned from outside.
                BtnNormalStateBgImg.Dispose();
                BtnLightStateBgImg.Dispose();
                _path.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The next invalidation builds the polygon for the new size.
            _path.Reset();
            _mBIsFirstSetReion = true;
            base.OnSizeChanged(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // Committing a choice resets the look to the normal bitmap and repaints, so the new
            // SelectedItem text is drawn.
            _state = State.MouseLeave;
            Invalidate();
            base.OnSelectionChangeCommitted(e);
        }
    }
    #endregion
}
