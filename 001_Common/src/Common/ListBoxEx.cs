/*
 * An owner-drawn list box that paints each ListBoxItem as a row of number, image, title and a time
 * in milliseconds, and lets that time be edited in place. Double-clicking a row while
 * canDoubleClick is set stores the row in clickItem and lays the shared txtEdit box over its time
 * column. KeyPress lets only digits and backspace into that box, and Enter in KeyDowns clamps the
 * value, writes it to clickItem.Time and hides the box. OnPaint first rebuilds brushes in
 * PaintInitialize, then draws every item at a position derived from TopIndex and ItemHeight. The
 * native window has a vertical scrollbar only while VerticalScrollbar is true.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Drawing.Drawing2D;
using RalreRio;

namespace Common
{
    public class ListBoxEx : ListBox
    {
        private LM.CLibrary.Controls.LMVScrollBar lmvScrollBar1;
        // 是否显示垂直滚动条
        private bool verticalScrollbar;
        #region (alt+2)滚动条位置及大小修改
        /// <summary>
        /// Window style bit for a vertical scrollbar; CreateParams removes it from the style so the
        /// native list box is created without one.
        /// </summary>
        const int WS_VSCROLL = 0x200000;

        protected override void WndProc(ref Message m)
        {
            // WM_MOUSEWHEEL is swallowed, so the wheel never scrolls the list.
            if (m.Msg == FileIO.WM_MOUSEWHEEL)
            {
            }
            else
                base.WndProc(ref m);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // verticalScrollbar starts as false, so the control has no vertical scrollbar
                // until VerticalScrollbar is set to true.
                if (!this.verticalScrollbar)
                    createParams.Style &= ~WS_VSCROLL;
                return createParams;
            }
        }

        public virtual bool VerticalScrollbar
        {
            get
            {
                return this.verticalScrollbar;
            }
            set
            {
                if (this.verticalScrollbar != value)
                {
                    this.verticalScrollbar = value;
                    // The window style is only read when the handle is created, so the handle is
                    // rebuilt to apply the change; the guard above avoids that rebuild when the
                    // value is unchanged.
                    this.RecreateHandle();
                }
            }
        }
        #endregion

        #region 属性

        private Color _TitleColor;
        private Color _DescriptionColor;
        private Color _BodyColor;
        private Color _SelectedColor;
        private bool _canDoubleClick;
        /// <summary>
        /// Controls in-place editing: OnMouseDoubleClick opens the time editor only while this is
        /// true.
        /// </summary>
        public bool canDoubleClick  // 定义public属性   
        {
            get { return _canDoubleClick; }
            set { _canDoubleClick = value; }
        }
        /// <summary>
        /// 标题前景色
        /// </summary>
        public Color TitleColor
        {
            get { return this._TitleColor; }
            set
            {
                try
                {
                    this._TitleColor = value;
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// 说明文本前景色
        /// </summary>
        public Color DescriptionColor
        {
            get { return this._DescriptionColor; }
            set
            {
                try
                {
                    this._DescriptionColor = value;
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// 画笔颜色
        /// </summary>
        public Color BodyColor
        {
            get { return this._BodyColor; }
            set
            {
                try
                {
                    this._BodyColor = value;
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// 选中背景色
        /// </summary>
        public Color SelectedColor
        {
            get { return this._SelectedColor; }
            set
            {
                try
                {
                    this._SelectedColor = value;
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }


        #endregion

        /// <summary>
        /// One editor shared by all rows; it is parented to the list when a row is double-clicked
        /// and reused for later edits.
        /// </summary>
        TextBox txtEdit = new TextBox();  //文本框控件

        /// <summary>
        /// Fixed bold font used for every text column, independent of the control's Font property.
        /// </summary>
        Font f = new Font("微软雅黑", 9.2f, FontStyle.Bold);

        /// <summary>
        /// Row whose time is being edited; set by OnMouseDoubleClick, and KeyDowns writes the new
        /// time to it, so the editor has to be opened by a double-click first.
        /// </summary>
        ListBoxItem clickItem = null;

        public ListBoxEx()
        {
            // Owner draw together with UserPaint sends drawing through OnPaint below instead of
            // native item drawing; each row is 50 pixels high.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.ItemHeight = 50;
            ItemRec = new Rectangle();
            // Handlers are attached once here because the same text box is reused for every edit.
            txtEdit.KeyDown += new KeyEventHandler(KeyDowns);
            txtEdit.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
        }
        /// <summary>
        /// Lets through a digit or backspace (char 8); every other key press is marked handled, so
        /// the text box never receives it.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {

            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("^[0-9]");

            if (!reg.IsMatch(e.KeyChar.ToString()))
            {
                if (e.KeyChar == (char)8)
                {
                    e.Handled = false;
                }

                else
                {
                    e.Handled = true;
                }

            }

        }
        public void KeyDowns(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                // Enter on an empty or all-space box does nothing and leaves the editor open.
                if (!string.IsNullOrEmpty(txtEdit.Text.Trim()))
                {


                    int value = 0;
                    // Clamps the entered time: values above 65535 become 65535 (70000 shows as
                    // 65535), zero becomes 10, and text that does not parse becomes 10; the box
                    // text is rewritten so the conversion below reads the clamped value.
                    if (int.TryParse(txtEdit.Text.Trim(), out value))
                    {
                        if (value > 65535)
                        {
                            value = 65535;
                            txtEdit.Text = value.ToString();
                        }
                        else
                        {
                            if (value == 0)
                            {
                                value = 10;
                                txtEdit.Text = value.ToString();
                            }
                        }

                    }
                    else
                        txtEdit.Text = "10";
                    // Commits the value to the row, reselects it, hides the editor and gives focus
                    // back to the list.
                    clickItem.Time = Convert.ToInt32(txtEdit.Text);
                    this.SelectedItem = clickItem;
                    txtEdit.Visible = false;
                    this.Focus();
                }
            }
        }
        /// <summary>
        /// Draws every item, not only visible ones; rows above TopIndex get a negative Y and land
        /// outside the client area. With ItemHeight 50 and TopIndex 2, item 3 gets Y = (-2 + 3) *
        /// 50 = 50, the second visible row, and its text sits at Y + 30.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Brushes must exist before DrawNormalItems uses TitleBrush.
            PaintInitialize();
            for (int i = 0; i < this.Items.Count; i++)
            {
                ItemRec.X = 1;
                ItemRec.Y = (-TopIndex + i) * ItemHeight;
                ItemRec.Width = this.Width - 3;
                ItemRec.Height = ItemHeight - 2;
                if (this.SelectedIndex == i)
                {
                    DrawSelectItems(pe, i, ItemRec);
                }
                else
                    DrawNormalItems(pe, i, ItemRec);
            }
            base.OnPaint(pe);
        }
        /// <summary>
        /// Selected rows use a fixed green brush rather than SelectedColor. Columns are fixed pixel
        /// offsets: number at x 10, image at x 60 (10 wide, row height minus 3 tall), title at x
        /// 80, and time with "ms" at x 148. Each item must be a ListBoxItem or the cast throws.
        /// </summary>
        private void DrawSelectItems(PaintEventArgs pe, int Index, Rectangle rec)
        {
            SolidBrush selBrush = new SolidBrush(Color.Green);

            pe.Graphics.DrawString(((ListBoxItem)(this.Items[Index])).Num.ToString(), f, selBrush, 10, rec.Y + (ItemHeight - 20));//画编号 
            pe.Graphics.DrawString(((ListBoxItem)(this.Items[Index])).Title, f, selBrush, 80, rec.Y + (ItemHeight - 20));//画标题
            pe.Graphics.DrawString(((ListBoxItem)(this.Items[Index])).Time.ToString() + "ms", f, selBrush, 148, rec.Y + (ItemHeight - 20));//画时间
            if (((ListBoxItem)(this.Items[Index])).ItemImage != null)
                pe.Graphics.DrawImage(((ListBoxItem)(this.Items[Index])).ItemImage, 60, rec.Y, 10, rec.Height - 3);
            // This brush is created on each call, so it is released here.
            selBrush.Dispose();
        }
        /// <summary>
        /// Same layout as DrawSelectItems but drawn with TitleBrush, so TitleColor sets the colour
        /// of unselected rows.
        /// </summary>
        private void DrawNormalItems(PaintEventArgs pe, int Index, Rectangle rec)
        {
            pe.Graphics.DrawString(((ListBoxItem)(this.Items[Index])).Num.ToString(), f, TitleBrush, 10, rec.Y + (ItemHeight - 20));//画编号 
            pe.Graphics.DrawString(((ListBoxItem)(this.Items[Index])).Title, f, TitleBrush, 80, rec.Y + (ItemHeight - 20));//画标题
            pe.Graphics.DrawString(((ListBoxItem)(this.Items[Index])).Time.ToString() + "ms", f, TitleBrush, 148, rec.Y + (ItemHeight - 20));//画时间
            if (((ListBoxItem)(this.Items[Index])).ItemImage != null)
                pe.Graphics.DrawImage(((ListBoxItem)(this.Items[Index])).ItemImage, 60, rec.Y, 10, rec.Height - 3);
        }
        private void DrawDisbledItems(PaintEventArgs pe, int Index)
        {

        }
        /// <summary>
        /// Any click repaints and hides an open editor without saving its text; only Enter in
        /// KeyDowns stores a value.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {

            this.Refresh();
            if (txtEdit.Visible) txtEdit.Visible = false;
            base.OnMouseClick(e);

        }


        /// <summary>
        /// When the editor is open with non-blank text shorter than 15 characters after trimming,
        /// that text becomes clickItem's title. The editor is then hidden if its text matches the
        /// pattern, otherwise clickItem is selected, and the list is repainted.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {

            string pattern = @"^\b+$";
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pattern);

            if (clickItem != null)
            {
                if (txtEdit.Visible)
                {
                    if (!string.IsNullOrEmpty(txtEdit.Text.Trim()))
                    {
                        if (txtEdit.Text.Trim().Length < 15)
                        {
                            clickItem.Title = txtEdit.Text.Trim();

                        }
                    }
                }
            }

            if (reg.IsMatch(txtEdit.Text))
            {
                txtEdit.Visible = false;   //隐藏文本框

            }
            else
            {

                this.SelectedItem = clickItem;  //单击选中这个角色

            }
            // Paints at once on a temporary Graphics from CreateGraphics, which the caller owns
            // and so disposes afterwards.
            PaintEventArgs p = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
            OnPaint(p);
            this.Refresh();
            p.Graphics.Dispose();

        }

        /// <summary>
        /// 判断输入是数字和小数点后三位（也可以直接用在文本改变事件里）
        /// </summary>
        private bool isnumeric(string itemvalue)
        {
            // Accepts an optional minus, digits, a run of dots and at most three trailing digits:
            // "12.345" matches, "1.2345" does not.
            return isregex(@"^(-?[0-9]*[.]*[0-9]{0,3})$", itemvalue);
        }

        /// <summary>
        /// 正则表达式的验证
        /// </summary>
        /// <param name="regexvalue"></param>
        /// <param name="itemvalue"></param>
        /// <returns></returns>
        private bool isregex(string regexvalue, string itemvalue)
        {
            // Any exception, such as one for an invalid pattern, gives false instead of
            // propagating.
            try
            {
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(regexvalue);
                if (r.IsMatch(itemvalue)) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {

            }
        }

        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            // Forces an immediate repaint on a temporary Graphics, released after the refresh.
            PaintEventArgs p = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);

            OnPaint(p);

            this.Refresh();
            p.Graphics.Dispose();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            PaintEventArgs p = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);

            OnPaint(p);

            this.Refresh();
            p.Graphics.Dispose();
            base.OnMouseDoubleClick(e);

            // Opens the editor over the time column of the selected row.
            if (canDoubleClick && this.SelectedIndex >= 0)
            {
                int index = this.SelectedIndex;
                clickItem = (ListBoxItem)this.Items[this.SelectedIndex];

                string name = clickItem.Time.ToString();//Name就是想要修改的数据源里的文本值

                Rectangle rec;
                rec = new Rectangle();
                rec.X = 1;
                // Same row position formula as OnPaint, so the box lines up with the row as long
                // as TopIndex does not change.
                rec.Y = (-TopIndex + index) * ItemHeight;
                rec.Width = this.Width - 170;
                rec.Height = ItemHeight - 2;

                txtEdit.Parent = this;
                // Five characters of digit-only input cap the text at 99999, which KeyDowns then
                // clamps to 65535.
                txtEdit.MaxLength = 5;
                // X = 1 + 145 = 146 puts the box just before the time text at x 148; its width is
                // the list width minus 170.
                txtEdit.Location = new Point(rec.X + 145, rec.Y);
                txtEdit.TextAlign = HorizontalAlignment.Center;
                txtEdit.Size = new Size(rec.Width, rec.Height);//文本框的位置和大小
                txtEdit.Visible = true;
                txtEdit.Text = name;
                txtEdit.Focus();
                // Selecting all text lets the first typed digit replace the old time.
                txtEdit.SelectAll();
            }



        }



        #region 画笔画刷初始化
        private void PaintInitialize()
        {
            // Empty colours get defaults (black title and description, LightSteelBlue body, white
            // selection); assigning them through the setters keeps them for later paints.
            this.TitleColor = this.TitleColor == Color.Empty ? Color.Black : this.TitleColor;
            this.DescriptionColor = this.DescriptionColor == Color.Empty ? Color.Black : this.DescriptionColor;
            this.BodyColor = this.BodyColor == Color.Empty ? Color.LightSteelBlue : this.BodyColor;
            this.SelectedColor = this.SelectedColor == Color.Empty ? Color.White : this.SelectedColor;

            // Brushes and pen are rebuilt on every paint so colour changes take effect on the next
            // repaint; those of the last paint are released first.
            if (TitleBrush != null) { TitleBrush.Dispose(); DescriptionBrush.Dispose(); BorderPens.Dispose(); SelectedBrush.Dispose(); }
            TitleBrush = new SolidBrush(TitleColor);
            DescriptionBrush = new SolidBrush(DescriptionColor);
            BorderPens = new Pen(BodyColor);
            SelectedBrush = new SolidBrush(SelectedColor);
        }

        #endregion


        #region 声明
        /// <summary>
        /// All four drawing objects are created together in PaintInitialize, so a non-null
        /// TitleBrush means the others exist too.
        /// </summary>
        Pen BorderPens;

        Brush TitleBrush;
        Brush DescriptionBrush;
        Brush SelectedBrush;

        /// <summary>
        /// Reused row rectangle; OnPaint overwrites all four of its fields for each item.
        /// </summary>
        Rectangle ItemRec;
        #endregion




    }
}
