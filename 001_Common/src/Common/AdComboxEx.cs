/*
 * Draws a drop-down list by hand: the closed face is one of two bitmaps stretched to the control,
 * with the selected item's text and an overlay that depends on a private _state. Mouse, selection
 * and enable changes set _state and call Invalidate. OnInvalidated then runs SetReion before
 * WinForms repaints, and OnPaint picks the drawing for that state. ptArray holds a 344 by 72
 * rectangle scaled by the ratio of control size to bitmap size. SetReion fills ptArray and _path
 * once, and OnSizeChanged refreshes ptArray on every resize. OnDrawItem draws the rows of the open
 * list in fixed colors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ElreNor;

namespace Common
{
    /// <summary>
    ///  AdComboBox Adobe  
    ///  ȫܹһգ˶ԹԾ
    ///  ޸ʹãڲΪ أеĵListViewThemer.cs3DTickBall.csadLib
    /// </summary>
    public class AdComboxEx : ComboBox
    {
        #region  
        /// <summary>
        /// Four corners of the scaled outline. OnPaint builds its gradient paths from it, so
        /// SetReion or OnSizeChanged must fill it before the first paint.
        /// </summary>
        private Point[] ptArray;
        #endregion

        #region  View
        ///<summary> CombBox  </summary>
        private const int WS_VSCROLL = 0x200000;
        private const int Winding = 2;
        public const int FormWidth = 160;
        public const int FormHeight = 18;
        /// <summary>
        /// Control size divided by the normal bitmap's size, recomputed together with ptArray.
        /// </summary>
        private Single _WidthScale;
        private Single _HeightScale;
        /// <summary>
        /// Look chosen by OnPaint. It starts as MouseLeave, so the normal bitmap shows until the
        /// pointer enters.
        /// </summary>
        private State _state = State.MouseLeave;
        private string strDarkImg = "ElreNor.Image.BtnComboBoxDark.png";
        private string strLightImg = "ElreNor.Image.BtnComboBoxLight.png";
        #endregion

        #region  Public  
        ///<summary>BtnComboBox</summary>
        public Bitmap BtnNormalStateBgImg = Common.Resource1.ADComBoxNoraml;
        /// <summary>
        /// Dispose releases whatever bitmaps these fields hold at that time, so a bitmap assigned
        /// here becomes the control's to release. The normal bitmap's size also sets the scale
        /// ratios.
        /// </summary>
        public Bitmap BtnLightStateBgImg = Common.Resource1.ADComBoxHover;        
        private readonly GraphicsPath _path = new GraphicsPath();
        /// <summary>
        /// True until SetReion first runs. OnSizeChanged never resets it, so _path keeps the
        /// outline from the first scale while ptArray follows later sizes.
        /// </summary>
        private bool _mBIsFirstSetReion = true;
        private int _RgnRadius = 2;
        private int _RegionSpace = 0;
        #endregion

        #region    
        /// <summary> ʼ  </summary>
        public AdComboxEx()
        {
            // DropDownList gives no edit box, so the face that OnPaint draws, including
            // SelectedItem's text, is all the user sees.
            DropDownStyle = ComboBoxStyle.DropDownList;
            try
            {
                // UserPaint hands the whole face to OnPaint. Double buffering stops flicker, and
                // ResizeRedraw repaints after each resize.
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            }
            catch { }
        }
        #endregion

        #region    


        /// <summary>
        /// Entering and leaving only switch the look; Invalidate queues the repaint that shows it.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            ////  View  
            _state = State.MouseEnter;
            Invalidate();
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            ////  View  
            _state = State.MouseLeave;
            Invalidate();
            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button changes the look. For other buttons the base handler isn't
            // called either.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                //  View 
                _state = State.MouseDown;
                Invalidate();
                base.OnMouseDown(e);
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Unlike OnMouseDown, every button repaints and reaches the base handler, but only the
            // left button sets MouseUp, which draws the normal bitmap plus the fade.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                _state = State.MouseUp;
            Invalidate();
            base.OnMouseUp(e);
        }
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Runs before each repaint, so the outline exists by the time OnPaint reads ptArray.
            SetReion();
            base.OnInvalidated(e);
        }
        public void SetReion()
        {
            if (_mBIsFirstSetReion)
            {
                //̬        
                var controlWidth = Width;
                var controlHeight = Height;
                var imgWidth = BtnNormalStateBgImg.Width;
                var imgHeight = BtnNormalStateBgImg.Height;

                // Example: a 160 by 18 control over a 320 by 36 bitmap gives scales 0.5 and 0.5,
                // so the corners become (0,0), (172,0), (172,36), (0,36). The int casts truncate,
                // so 344 at scale 0.333 gives 114.
                var widthZoom = controlWidth / (float)imgWidth;
                var heightZoom = controlHeight / (float)imgHeight;

                _WidthScale = widthZoom;
                _HeightScale = heightZoom;
                ptArray = new Point[4];
                ptArray[0] = new Point((int)(0 * _WidthScale), (int)(0 * _HeightScale));
                ptArray[1] = new Point((int)(344 * _WidthScale), (int)(0 * _HeightScale));
                ptArray[2] = new Point((int)(344 * _WidthScale), (int)(72 * _HeightScale));
                ptArray[3] = new Point((int)(0 * _WidthScale), (int)(72 * _HeightScale));

                // AddPolygon appends to _path, so without the flag every invalidate would add
                // another rectangle.
                _path.AddPolygon(ptArray);
                _mBIsFirstSetReion = false;
            }
        }
        /// <summary> FormPanel  </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Layout stays suspended for the whole paint. The finally block resumes it without
            // forcing a layout pass.
            SuspendLayout();
            try
            {
                // With no normal bitmap nothing is drawn at all.
                if (BtnNormalStateBgImg == null)
                { return; }

                // Disabled wins over any mouse state; once enabled again the normal look returns.
                if (!Enabled)
                {
                    _state = State.Disable;
                }
                else if (_state == State.Disable)
                {
                    _state = State.MouseLeave;
                }

                //GΪtextBoxTime. ΪPaintEventArgsĶgraphics
                var g = e.Graphics;
                //ûͼģʽ
                //ΪߣܽϸߣʹýϸߵIJ㷨ڻƱ߽ļ⣬Ӷʹϸ
                g.SmoothingMode = SmoothingMode.HighQuality;
                //ûͼصƫʽ
                //HighQualityΪߣܽϵͣڴıԵõнϸ߼ˢІϰڹߵ㣡
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                var rect = new Rectangle(0, 0, Width, Height);
                // Empty only when Width and Height are both zero, since X and Y are already 0.
                if (rect == Rectangle.Empty)
                { return; }

                // The outer path is built from ptArray with argument 1 and carries the vertical
                // fade. The middle path uses argument 2 and takes the radial fill with gray edges.
                var pathOuter = CalculateShape.GetOffSetGraphicsPath(1, ptArray);
                // Runs top to bottom from light blue at alpha 85 to fully transparent, so more of
                // the bitmap shows through toward the bottom edge.
                var mLinearGradientBrush = new LinearGradientBrush(rect, Color.FromArgb(85, Color.LightBlue), Color.FromArgb(0, Color.White), LinearGradientMode.Vertical);
                var pathMiddle = CalculateShape.GetOffSetGraphicsPath(2, ptArray);
                var pthGrBrush = new PathGradientBrush(pathMiddle)
                                     {
                                         CenterColor = ControlPaint.DarkDark(Color.LightBlue),
                                         SurroundColors = new[] { Color.Gray }
                                     };

                var defaultPen = new Pen(Color.LightBlue, 2);
                // Each state draws a bitmap stretched to rect, then the selected text. MouseEnter
                // and MouseUp add the fade over both, and MouseDown adds a 2-pixel light blue
                // border. Enable and Disable paint the radial fill first, so the bitmap covers it.
                switch (_state)
                {
                    case State.MouseEnter:
                        g.DrawImage(BtnLightStateBgImg, rect);
                        if (SelectedItem != null)
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g, ref rect, ForeColor,
                                                          RightToLeft);
                        }
                        g.FillPath(mLinearGradientBrush, pathOuter);
                        break;
                    case State.MouseDown:
                        g.DrawImage(BtnLightStateBgImg, rect);
                        g.DrawRectangle(defaultPen, rect);
                        if (SelectedItem != null)
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g, ref rect, ForeColor,
                                                          RightToLeft);
                        }
                        break;
                    case State.MouseLeave:
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null)
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g, ref rect, ForeColor,
                                                          RightToLeft);
                        }
                        break;
                    case State.MouseUp:
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null)
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g, ref rect, ForeColor,
                                                          RightToLeft);
                        }
                        g.FillPath(mLinearGradientBrush, pathOuter);
                        break;
                    case State.Enable:
                        g.FillPath(pthGrBrush, pathMiddle);
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null)
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g, ref rect, ForeColor,
                                                          RightToLeft);
                        }
                        break;
                    case State.Disable:
                        g.FillPath(pthGrBrush, pathMiddle);
                        g.DrawImage(BtnNormalStateBgImg, rect);
                        if (SelectedItem != null)
                        {
                            StaticMethod.DrawComboBoxText(SelectedItem.ToString(), Font, ref g, ref rect, ForeColor,
                                                          RightToLeft);
                        }
                        break;
                }
                // The paths, brushes and pen are created on each paint and released here once
                // drawing is done.
                pathOuter.Dispose();
                mLinearGradientBrush.Dispose();
                pathMiddle.Dispose();
                pthGrBrush.Dispose();
                defaultPen.Dispose();
            }
            catch { }
            finally
            {
                // Also after the early returns, so every SuspendLayout is matched.
                ResumeLayout(false);
            }
        }

        ///<summary> OnDrawItem </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index -1 means no item, and then nothing is drawn.
            Rectangle rect = e.Bounds;
            if (e.Index != -1 && e.Index >= 0)
            {
                Rectangle rect2 = rect;
                // rect2.Right becomes twice Bounds.Left, so the text area starts at 2*Left-2 and
                // is 2 pixels wider. With Left 0 it runs from X -2 to Width.
                rect2.Width = rect2.Left;
                rect.X = rect2.Right - 2;
                rect.Width= rect.Width + 2 ;
                string text = Items[e.Index].ToString();
                var stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                using (var brush = new SolidBrush(Color.Black))
                {
                    // Rows without the focus flag get white text on black. The focused row gets
                    // highlight text on firebrick, centred like the rest.
                    if ((e.State & DrawItemState.Focus) != DrawItemState.Focus)
                    {
                        brush.Color = Color.Black;
                        
                        e.Graphics.FillRectangle(brush, rect);
                        brush.Color = Color.White;  // 根据你的喜好改变字体颜色
                        e.Graphics.DrawString(text, Font, brush, rect,stringFormat);
                    }
                    else
                    {
                        brush.Color = Color.Firebrick;
                        e.Graphics.FillRectangle(brush, rect);
                        brush.Color = SystemColors.HighlightText;  // 根据你的喜好改变选中项时的字体颜色 
                        e.Graphics.DrawString(text, Font, brush, rect, stringFormat);
                    }
                }
                stringFormat.Dispose();
            }
        }

        ///<summary> ǴСĻ  </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            //̬        
            var controlWidth = Width;
            var controlHeight = Height;
            var imgWidth = BtnNormalStateBgImg.Width;
            var imgHeight = BtnNormalStateBgImg.Height;

            var widthZoom = controlWidth / (float)imgWidth;
            var heightZoom = controlHeight / (float)imgHeight;

            _WidthScale = widthZoom;
            _HeightScale = heightZoom;
            // Repeats SetReion's scaling on every resize, so later paints follow the new size
            // while _path stays as first built.
            ptArray = new Point[4];
            ptArray[0] = new Point((int)(0 * _WidthScale), (int)(0 * _HeightScale));
            ptArray[1] = new Point((int)(344 * _WidthScale), (int)(0 * _HeightScale));
            ptArray[2] = new Point((int)(344 * _WidthScale), (int)(72 * _HeightScale));
            ptArray[3] = new Point((int)(0 * _WidthScale), (int)(72 * _HeightScale));
            base.OnSizeChanged(e);
        }

        ///<summary> 汯    </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The bitmaps and _path are released only on an explicit Dispose, not from a
                // finalizer.
                BtnNormalStateBgImg.Dispose();
                BtnLightStateBgImg.Dispose();
                _path.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  ComboBox ѡṹλѡ
        /// </summary>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // Committing a choice drops any hover or press look, so the new selection shows on the
            // normal bitmap.
            _state = State.MouseLeave;
            Invalidate();
            base.OnSelectionChangeCommitted(e);
        }

        #endregion



    }
}
