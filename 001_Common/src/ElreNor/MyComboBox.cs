/*
 * A ComboBox subclass, fixed to DropDownList, that paints its closed face from one of two bitmaps
 * chosen by a mouse state, and its drop-down rows through OnDrawItem. Mouse enter, leave, down and
 * up, and a committed selection, update _state and invalidate. OnPaint then picks the image and
 * overlay for that state. Every invalidation calls SetReion, which rebuilds _ptArray and _path
 * only when flagged. OnSizeChanged sets that flag, so the shape follows the control size. The
 * points are passed to CalculateShape for the highlight paths, and StaticMethod draws the selected
 * text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace ElreNor
{
    /// <summary>
    /// 美化下拉框ComboBox
    /// </summary>
    public class MyComboBox : ComboBox
    {
        // 构造函数
        public MyComboBox()
        {
            // DropDownList keeps the user from typing, so the face only ever shows SelectedItem.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            //我们使下拉框对自行绘制进行控制，即此后编写的绘制代码对下拉框起作用
            try
            {
                // Any failure while setting these styles is ignored by the empty catch, and
                // construction carries on.
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);

                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            }
            catch
            {
            }

            return;
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            // Only marks the state and invalidates; the image is chosen later in OnPaint.
            this._state = State.MouseEnter;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this._state = State.MouseLeave;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Buttons other than the left one return before base.OnMouseDown, so neither the state
            // nor the MouseDown event changes for them.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }
            this._state = State.MouseDown;
            this.Invalidate();
            base.OnMouseDown(e);
        }


        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only a left release changes the state, but every release invalidates.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                this._state = State.MouseUp;
            }

            this.Invalidate();
            base.OnMouseUp(e);
            return;
        }
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // This runs on every invalidation, but the geometry is built only when it is due.
            SetReion();
            base.OnInvalidated(e);
        }

        /// <summary>
        /// Scales a rectangle's corners by the ratio of the control size to the dark bitmap size. A
        /// 100 by 20 control with a 200 by 40 bitmap gives scales of 0.5 and points (0,0), (172,0),
        /// (172,36), (0,36). If either image is null, both are reset to the resource bitmaps first.
        /// </summary>
        public void SetReion()
        {
            // Points are computed at the first invalidation and again at the first one after a
            // size change.
            if (_mBisFirstSetReion)
            {
                float width = this.Width;
                float height = this.Height;
                if (BtnNormalStateBgImg == null || BtnLightStateBgImg == null)
                {
                    BtnNormalStateBgImg = Common.Resource1.BtnComboBoxDark;
                    BtnLightStateBgImg = Common.Resource1.BtnComboBoxLight;
                }
                float btnbgWidth = this.BtnNormalStateBgImg.Width;
                float btnbgHeight = this.BtnNormalStateBgImg.Height;
                double widthScale = width / btnbgWidth;
                double heightScale = height / btnbgHeight;
                this._widthScale = (float)widthScale;
                this._heightScale = (float)heightScale;
                this._ptArray = new Point[]
                {
                    new Point((int)(0 * this._widthScale), (int)(0 * this._heightScale)),
                    new Point((int)(344 * this._widthScale), (int)(0 * this._heightScale)),
                    new Point((int)(344 * this._widthScale), (int)(72 * this._heightScale)),
                    new Point((int)(0 * this._widthScale), (int)(72 * this._heightScale))
                };

                //计算区域
                this._path.AddPolygon(this._ptArray);
                // AddPolygon appends to _path, so OnSizeChanged must call Reset before setting
                // this flag again, or the polygons would pile up.
                this._mBisFirstSetReion = false;
            }
        }
        // 绘制下拉框
        protected override void OnPaint(PaintEventArgs e)
        {
            // SuspendLayout is paired with ResumeLayout(false) in the finally, after the early
            // returns too, so painting triggers no layout pass.
            this.SuspendLayout();
            try
            {
                // Without a normal-state image nothing is drawn, not even the selected text.
                if (this.BtnNormalStateBgImg == null) { return; }

                //若该下拉框不可用，就不响应所有操作
                if (!this.Enabled)
                {
                    // A disabled control always paints in the Disable look, whatever the mouse
                    // last did.
                    this._state = State.Disable;
                }
                else if (this._state == State.Disable)
                {
                    // Enabled again: back to the normal look.
                    this._state = State.MouseLeave;
                }

                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                //框的绘图范围
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                // rect starts at (0, 0), so it equals Rectangle.Empty only when both Width and
                // Height are 0.
                if (rect == Rectangle.Empty)
                {
                    return;
                }

                //创建画刷的区域
                GraphicsPath outPath = CalculateShape.GetOffSetGraphicsPath(1, this._ptArray);
                // A vertical gradient from semi-transparent light blue to fully transparent white.
                // It is laid over outPath as the hover and release highlight.
                LinearGradientBrush bru1 = new LinearGradientBrush(rect, Color.FromArgb(85, Color.LightBlue), Color.FromArgb(0, Color.White), System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                //创建画刷的区域
                GraphicsPath insidePath = CalculateShape.GetOffSetGraphicsPath(2, this._ptArray);
                // Fills insidePath in the Enable and Disable looks, from a dark light-blue center
                // to gray at the edge, before the normal image is drawn.
                PathGradientBrush bru2 = new PathGradientBrush(insidePath);
                bru2.CenterColor = ControlPaint.DarkDark(Color.LightBlue);
                bru2.SurroundColors = new Color[] { Color.Gray };

                Pen pen = new Pen(Color.LightBlue, 2);
                switch (this._state)
                {
                    //鼠标移动到该控件上
                    case State.MouseEnter:
                        {
                            g.DrawImage(this.BtnLightStateBgImg, rect);
                            //绘制下拉框中显示的所选字符
                            if (this.SelectedItem != null)
                            {
                                StaticMethod.DrawComboBoxText(this.SelectedItem.ToString(), this.Font, ref g, ref rect, this.ForeColor, this.RightToLeft);
                            }
                            //绘制高亮效果
                            g.FillPath(bru1, outPath);
                            break;
                        }
                    case State.MouseDown:
                        {
                            g.DrawImage(this.BtnLightStateBgImg, rect);
                            // A pressed control gets a 2-pixel light-blue border around the light
                            // image.
                            g.DrawRectangle(pen, rect);
                            //绘制下拉框中显示的所选字符
                            if (this.SelectedItem != null)
                            {
                                StaticMethod.DrawComboBoxText(this.SelectedItem.ToString(), this.Font, ref g, ref rect, this.ForeColor, this.RightToLeft);
                            }
                            break;
                        }
                    case State.MouseLeave:
                        {
                            g.DrawImage(this.BtnNormalStateBgImg, rect);
                            //绘制下拉框中显示的所选字符
                            if (this.SelectedItem != null)
                            {
                                StaticMethod.DrawComboBoxText(this.SelectedItem.ToString(), this.Font, ref g, ref rect, this.ForeColor, this.RightToLeft);
                            }
                            break;
                        }
                    case State.MouseUp:
                        {
                            g.DrawImage(this.BtnNormalStateBgImg, rect);
                            //绘制下拉框中显示的所选字符
                            if (this.SelectedItem != null)
                            {
                                StaticMethod.DrawComboBoxText(this.SelectedItem.ToString(), this.Font, ref g, ref rect, this.ForeColor, this.RightToLeft);
                            }
                            //绘制高亮效果
                            g.FillPath(bru1, outPath);
                            break;
                        }
                    case State.Enable:
                        {
                            g.FillPath(bru2, insidePath);
                            g.DrawImage(this.BtnNormalStateBgImg, rect);
                            //绘制下拉框中显示的所选字符
                            if (this.SelectedItem != null)
                            {
                                StaticMethod.DrawComboBoxText(this.SelectedItem.ToString(), this.Font, ref g, ref rect, this.ForeColor, this.RightToLeft);
                            }
                            break;
                        }
                    case State.Disable:
                        {
                            g.FillPath(bru2, insidePath);
                            g.DrawImage(this.BtnNormalStateBgImg, rect);
                            //绘制下拉框中显示的所选字符
                            if (this.SelectedItem != null)
                            {
                                StaticMethod.DrawComboBoxText(this.SelectedItem.ToString(), this.Font, ref g, ref rect, this.ForeColor, this.RightToLeft);
                            }
                            break;
                        }
                }
                // These are released only when drawing completes. The state cases that don't use a
                // given brush or path still create it on every paint.
                outPath.Dispose();
                bru1.Dispose();
                insidePath.Dispose();
                bru2.Dispose();
                pen.Dispose();
            }
            catch
            {
            }
            finally
            {
                this.ResumeLayout(false);
            }
            return;
        }

        // 绘制下拉表部分
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle rect = e.Bounds;
            // An index of -1 means there is no item to draw.
            if (e.Index == -1)
            {
                return;
            }
            if (e.Index >= 0)
            {
                //绘制下拉框的指向三角符号等的绘图范围
                Rectangle r2 = rect;
                // The row is moved right by the left edge plus 6, then drawn from FormHeight (18)
                // further left and 15 wider. For bounds (0, 40, 100, 15), rect.X becomes 6 and the
                // filled area is (-12, 40, 115, 15).
                r2.Width = r2.Left + 6;

                rect.X = r2.Right;

                string strText = this.Items[e.Index].ToString();
                //下拉表item中的字符串的设置（居中）
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                using (SolidBrush brush = new SolidBrush(this.BackColor))
                {
                    // Both branches fill with the same opaque RGB 0, 15, 15. Unfocused rows draw
                    // centered text in ForeColor; the focused row uses GreenYellow.
                    if ((e.State & DrawItemState.Focus) == 0)
                    {

                        brush.Color = Color.FromArgb(0, 15, 15);

                        Rectangle r3 = new Rectangle(rect.X - FormHeight, rect.Y, rect.Width + 15, rect.Height);
                        e.Graphics.FillRectangle(brush, r3);

                        brush.Color = this.ForeColor;

                        Rectangle r1 = new Rectangle(rect.X - FormHeight, rect.Y, rect.Width + 15, rect.Height);
                        StringFormat sf = new StringFormat();
                        //画下拉框中下拉表中的字符串
                        e.Graphics.DrawString(strText, this.Font, brush, r1, stringFormat);
                        sf.Dispose();
                    }
                    else
                    {
                        brush.Color = Color.FromArgb(0, 15, 15);
                        Rectangle r3 = new Rectangle(rect.X - FormHeight, rect.Y, rect.Width + 15, rect.Height);
                        e.Graphics.FillRectangle(brush, r3);
                        brush.Color = Color.GreenYellow;

                        Rectangle r1 = new Rectangle(rect.X - FormHeight, rect.Y, rect.Width + 15, rect.Height);
                        //画下拉框中下拉表中的字符串
                        e.Graphics.DrawString(strText, this.Font, brush, r1, stringFormat);
                    }

                }
                stringFormat.Dispose();
            }
        }

        private const int WS_VSCROLL = 0x200000;
        private const int Winding = 2;

        protected override void OnSizeChanged(EventArgs e)
        {
            // The next invalidation builds the points and the path for the new size.
            this._path.Reset();
            this._mBisFirstSetReion = true;
            base.OnSizeChanged(e);
           
           
        }
        
        /// <summary>
        /// Disposes both state images and the path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.BtnNormalStateBgImg.Dispose();
                this.BtnLightStateBgImg.Dispose();
                this._path.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// After an item is picked, the face goes back to the MouseLeave look with the dark image
        /// and repaints.
        /// </summary>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            this._state = State.MouseLeave;
            this.Invalidate();

            base.OnSelectionChangeCommitted(e);
            return;
        }
        // 成员变量
        // 所绘制图形的几何形状
        private System.Drawing.Point[] _ptArray;
        private float _widthScale;
        private float _heightScale;
      

        //成员变量
        //设置控件的状态
        private State _state = State.MouseLeave;
        private string strDarkImg = "ElreNor.Image.BtnComboBoxDark.png";
        private string strLightImg = "ElreNor.Image.BtnComboBoxLight.png";
        //下拉表的箭头图片
        public Bitmap BtnNormalStateBgImg = Common.Resource1.BtnComboBoxDark;
        public Bitmap BtnLightStateBgImg = Common.Resource1.BtnComboBoxLight;
       

        //控件区域
        private readonly GraphicsPath _path = new GraphicsPath();
        private bool _mBisFirstSetReion = true;
        private int _RgnRadius = 2;
        private int _RegionSpace = 0;
        public const int FormWidth = 160;
        /// <summary>
        /// OnDrawItem shifts each drop-down row left by this value.
        /// </summary>
        public const int FormHeight = 18;

    }
}
