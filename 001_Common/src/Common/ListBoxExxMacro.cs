/*
 * An owner-painted list box of ListBoxItem objects that supports renaming an item in place through
 * one child TextBox. A double-click lays txtEdit over the selected row, filled with its title and
 * fully selected. Key presses are filtered by a character pattern and the NameWeight limit. Enter
 * runs OnChangedKey: a title already used by another item raises MacroMSGChanged, and a new one is
 * written to the item and raises UpdateChanged. Each paint rebuilds the brushes and draws every
 * row offset from TopIndex. Mouse-wheel messages are dropped, and the vertical scrollbar style is
 * removed unless VerticalScrollbar is true.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Common
{
    public class ListBoxExxMacro : ListBox
    {
        /// <summary>
        /// PaintInitialize recreates these at every paint from the four color properties, so
        /// anything assigned here from outside is disposed and replaced at the next paint.
        /// </summary>
        public Pen BorderPens;
        public Brush TitleBrush;
        public Brush DescriptionBrush;
        public Brush SelectedBrush;

        /// <summary>
        /// Scratch rectangle that OnPaint overwrites for each row. OnMouseDoubleClick uses its own
        /// local rectangle of the same name instead.
        /// </summary>
        public Rectangle ItemRec;

        Color _TitleColor;
        Color _DescriptionColor;
        Color _BodyColor;
        Color _SelectedColor;

        /// <summary>
        /// The single editor reused for every rename. It becomes a child of the list only at the
        /// first double-click.
        /// </summary>
        public TextBox txtEdit = new TextBox();//txt编辑器

        /// <summary>
        /// UpdateChanged fires after a title is replaced. MacroMSGChanged fires when the typed
        /// title matches another item's title, and the editor then stays open.
        /// </summary>
        public event EventHandler UpdateChanged;
        public event EventHandler MacroMSGChanged;

        /// <summary>
        /// False by default, so CreateParams strips WS_VSCROLL until VerticalScrollbar is set to
        /// true.
        /// </summary>
        private bool verticalScrollbar;

        //双击item区间scrollbar也会选中item，如宏
        public bool canDoubleClick
        {
            // Only DrawSelectItems reads this. When it is true, a selected unchecked item is drawn
            // as plain green-yellow text without the hsz06 background image.
            get;
            set;
        }

        /// <summary>
        /// An empty value here is replaced at the next paint by a default: black for TitleColor and
        /// DescriptionColor, LightSteelBlue for BodyColor and white for SelectedColor.
        /// </summary>
        public Color TitleColor
        {
            get { return _TitleColor; }
            set
            {
                try
                {
                    _TitleColor = value; ;
                }
                catch (Exception ex)
                {
                    throw (new Exception(ex.Message));
                }
            }
        }

        public Color DescriptionColor
        {
            get { return _DescriptionColor; }
            set
            {
                try
                {
                    _DescriptionColor = value; ;
                }
                catch (Exception ex)
                {
                    throw (new Exception(ex.Message));
                }
            }
        }

        public Color BodyColor
        {
            get { return _BodyColor; }
            set
            {
                try
                {
                    _BodyColor = value;
                }
                catch (Exception ex)
                {
                    throw (new Exception(ex.Message));
                }
            }
        }

        public Color SelectedColor
        {
            get { return _SelectedColor; }
            set
            {
                try
                {
                    _SelectedColor = value;
                }
                catch (Exception ex)
                {
                    throw (new Exception(ex.Message));
                }
            }
        }

        /// <summary>
        /// The item being renamed, set by OnMouseDoubleClick before the editor is first shown.
        /// OnChangedKey reads its Title without a null check.
        /// </summary>
        public ListBoxItem clickItem = null;

        public ListBoxExxMacro()
        {
            // With owner-draw and UserPaint, the rows come from OnPaint below; no DrawItem
            // handling is involved.
            DrawMode = DrawMode.OwnerDrawVariable;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Row pitch used both by OnPaint and by the editor placement in OnMouseDoubleClick.
            this.ItemHeight = 20;
            this.ItemRec = new Rectangle();

            txtEdit.KeyDown += new KeyEventHandler(KeyDowns);

            txtEdit.KeyPress +=new KeyPressEventHandler(textBox_KeyPress);
        }

        void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts CJK ideographs in the range 一 to 龥, underscore, ASCII letters and digits.
            // The weight check runs first and includes the pressed key. With 15 letters and
            // nothing selected, a 16th letter weighs 16 and is refused. Likewise a CJK character
            // typed after 14 letters weighs 16 and is refused. An underscore weighs 0, so only
            // MaxLength limits it.
            Regex exp = new Regex("^[一-龥_a-zA-Z0-9]+$");
            // Backspace passes the weight check, so a name that already weighs over 15 can still
            // be shortened.
            if (NameWeight(e) > 15 && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
            else if (!exp.IsMatch(e.KeyChar.ToString()))
            {
                if (e.KeyChar == '\b')
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true; // 不接收该输入  
                }
            }
        }

        /// <summary>
        /// Only Return is acted on; every other key reaches the editor unchanged.
        /// </summary>
        public void KeyDowns(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnChangedKey();
            }
        }

        /// <summary>
        /// Nothing happens while the editor is hidden or empty. An empty editor therefore stays
        /// open on Enter. Unchanged text only closes the editor. Titles are compared with ordinary
        /// case-sensitive string equality. The item being edited still has its old, different title
        /// at this point, so any match must be another item. For example, renaming "A" to "B" while
        /// "B" exists raises MacroMSGChanged and leaves the editor open for correction.
        /// </summary>
        public void OnChangedKey()
        {

            bool isWaringMacroName = false;
            if (txtEdit != null && !string.IsNullOrEmpty(txtEdit.Text) && txtEdit.Visible)
            {
                if (clickItem.Title != txtEdit.Text)
                {
                    foreach (ListBoxItem item in this.Items)
                    {
                        if (item.Title == txtEdit.Text)
                        {
                            isWaringMacroName = true;
                            break;
                        }
                    }
                    if (isWaringMacroName)
                    {
                        this.OnMacroMSGChanged(EventArgs.Empty);
                    }
                    else
                    {
                        // The item is reselected before the editor hides, so the renamed row stays
                        // highlighted when it repaints.
                        this.SelectedItem = clickItem;
                        txtEdit.Visible = false;
                        clickItem.Title = txtEdit.Text;
                        this.OnUpdateChanged(EventArgs.Empty);
                    }
                }
                else
                {
                    // 文本未改变
                    txtEdit.Visible = false;
                }
            }
        }

        //判断宏Name是在允许的范围之内否
        private int NameWeight(KeyPressEventArgs e)
        {
            // Weighs the pressed key plus the current text: letters and digits count 1,
            // chars outside \x00-\xff count 2, anything else counts 0.
            Regex regexDoubleType = new Regex(@"^[^\x00-\xff]");//双字节汉字字符  
            Regex regexLetter = new Regex(@"^[a-zA-Z]");//单字节字母
            Regex regexDigit = new Regex(@"^[0-9]");//单字节数字

            int numZiMu = 0;
            int numHZ = 0;
            // The key's character is tested against all three patterns, but it can fit at most one
            // of them. A backspace fits none and adds 0.
            if (regexLetter.IsMatch(e.KeyChar.ToString()))
            {
                numZiMu = numZiMu + 1;
            }
            if (regexDoubleType.IsMatch(e.KeyChar.ToString()))
            {
                numHZ = numHZ + 2;
            }
            if (regexDigit.IsMatch(e.KeyChar.ToString()))
            {
                numZiMu = numZiMu + 1;
            }

            // Selected text is left out, since the key replaces it, e.g. "ab中" weighs 4, and
            // typing 'c' makes 5, or 1 with all of it selected.
            foreach (char aa in txtEdit.Text.Remove(txtEdit.SelectionStart, txtEdit.SelectionLength))
            {
                if (regexLetter.IsMatch(aa.ToString()))
                {
                    numZiMu = numZiMu + 1;
                }
                else if (regexDoubleType.IsMatch(aa.ToString()))
                {
                    numHZ = numHZ + 2;
                }
                else if(regexDigit.IsMatch(aa.ToString()))
                {
                    numZiMu = numZiMu + 1;
                }
            }
            return numZiMu + numHZ;
        }


        /// <summary>
        /// Each row's top is (i - TopIndex) * ItemHeight. With TopIndex 2 and ItemHeight 20, item 5
        /// lands at y 60. Rows above the top get negative y and are clipped. All items are drawn on
        /// each paint, not only the visible ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            PaintInitialize();

            for (int i = 0; i < this.Items.Count; i++)
            {
                ItemRec.X = 1;
                ItemRec.Y = (-this.TopIndex + i) * this.ItemHeight;
                ItemRec.Width = this.Width - 3;
                ItemRec.Height = ItemHeight - 2;

                if (this.SelectedIndex == i)
                {
                    DrawSelectItems(pe, i, ItemRec);
                }
                else
                    DrawNormalItems(pe, i, ItemRec);
            }

            // Runs after the rows are drawn, so Paint subscribers draw over them.
            base.OnPaint(pe);
        }

        /// <summary>
        /// Every entry in Items must be a ListBoxItem, because the as cast gives null for anything
        /// else and its members are then read. A checked item gets the pzwj08 icon and a
        /// green-yellow title at x 25. Otherwise the hsz06 image is drawn at width 170 for IsNew
        /// items, or 125 and 2 pixels lower for the rest, and the title goes over it at x 12.
        /// </summary>
        private void DrawSelectItems(PaintEventArgs pe, int Index, Rectangle rec)
        {
            ListBoxItem item = this.Items[Index] as ListBoxItem;
            SolidBrush brushitem = new SolidBrush(Color.GreenYellow);
            if (item.CheckImage)
            {
                pe.Graphics.DrawImage(Resource1.pzwj08, rec.X, rec.Y + 5, 20, 15);
                pe.Graphics.DrawString(item.Title, Font, brushitem, 25f, rec.Y + 4);
            }
            else
            {     
                if (!canDoubleClick)
                {
                    if (item.IsNew)
                        pe.Graphics.DrawImage(Resource1.hsz06, rec.X, rec.Y, 170, 20);
                    else
                        pe.Graphics.DrawImage(Resource1.hsz06, rec.X, rec.Y + 2, 125, 20);
                    pe.Graphics.DrawString(item.Title, Font, TitleBrush, 12f, rec.Y + 4);
                }
                else
                    pe.Graphics.DrawString(item.Title, Font, brushitem, 12f, rec.Y + 4);
            }
            brushitem.Dispose();
        }
        /// <summary>
        /// Unselected rows always draw their title with TitleBrush at x 12. Checked ones also get
        /// the pzwj08 icon.
        /// </summary>
        private void DrawNormalItems(PaintEventArgs pe, int Index, Rectangle rec)
        {
            ListBoxItem item = this.Items[Index] as ListBoxItem;
            if (item.CheckImage)
            {
                pe.Graphics.DrawImage(Resource1.pzwj08, rec.X, rec.Y + 5, 20, 15);
            }
            pe.Graphics.DrawString(item.Title, Font, TitleBrush, 12f, rec.Y + 4);
        }

        /// <summary>
        /// A single click anywhere hides the editor without calling OnChangedKey, so an uncommitted
        /// rename is dropped. The Refresh before it repaints the new selection.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            this.Refresh();
            if (txtEdit.Visible) txtEdit.Visible = false;
            base.OnMouseClick(e);
        }

        /// <summary>
        /// 编辑器焦点消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick(object sender, EventArgs e)
        {
            string pattern = @"^\b+$";
            Regex r = new Regex(pattern);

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
            if (r.IsMatch(txtEdit.Text))
            {
                txtEdit.Visible = false;
            }
            else
            {
                this.SelectedItem = clickItem;
            }
            PaintEventArgs pee = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
            OnPaint(pee);
            this.Refresh();
            pee.Graphics.Dispose();
        }
 
        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            PaintEventArgs pee = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
            OnPaint(pee);
            this.Refresh();
            pee.Graphics.Dispose();
        }

        /// <summary>
        /// Repaints first. When nothing is selected it only passes the event on. Otherwise it lays
        /// the editor over the selected row with the same row formula as OnPaint. With TopIndex 0
        /// and item 3, the row top is 60 and the editor sits at (3, 64), 16 pixels high. SelectAll
        /// makes the first key replace the whole title, which NameWeight allows for by skipping the
        /// selection.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            PaintEventArgs pee = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
            OnPaint(pee);
            this.Refresh();
            pee.Graphics.Dispose();
            int Index = this.SelectedIndex;
            if (Index < 0)
            {
                base.OnMouseDoubleClick(e);
                return;
            }
            txtEdit.BorderStyle = BorderStyle.None;
            clickItem = (ListBoxItem)this.Items[this.SelectedIndex];
            string strTemp = clickItem.Title;
            Rectangle ItemRec = new Rectangle();
            ItemRec.X = 1;
            ItemRec.Y = (-this.TopIndex + Index) * this.ItemHeight;
            ItemRec.Width = this.Width - 35;//重命名时文本框过大，挡住加号
            ItemRec.Height = ItemHeight - 4;
            this.txtEdit.Parent = this;
            // Caps the length at 15 characters, alongside the weight limit applied in
            // textBox_KeyPress.
            this.txtEdit.MaxLength = 15;
            this.txtEdit.Location = new Point(ItemRec.X + 2, ItemRec.Y + 4);
            this.txtEdit.Size = new Size(ItemRec.Width, ItemRec.Height);
            this.txtEdit.Visible = true;
            this.txtEdit.Text = strTemp;
            this.txtEdit.Focus();
            this.txtEdit.SelectAll();

            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Windows reads these creation flags only when the handle is made. That is why the
        /// VerticalScrollbar setter calls RecreateHandle.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (!verticalScrollbar) cp.Style &= ~WS_VSCROLL; 
                return cp;
            }
        }

        const int WS_VSCROLL = 0x200000;     
        
        public virtual bool VerticalScrollbar
        {
            get { return verticalScrollbar; }
            set
            {
                // Setting the same value again does nothing and avoids a needless handle rebuild.
                if (verticalScrollbar != value)
                {
                    verticalScrollbar = value;
                    RecreateHandle();
                }
            }
        }

        /// <summary>
        /// The defaults are written back through the properties, so an empty color becomes
        /// permanent at the first paint.
        /// </summary>
        private void PaintInitialize()
        {
            this.TitleColor = this.TitleColor.IsEmpty ? Color.Black : TitleColor;
            this.DescriptionColor = this.DescriptionColor.IsEmpty ? Color.Black : DescriptionColor;
            this.BodyColor = this.BodyColor.IsEmpty ? Color.LightSteelBlue : BodyColor;
            this.SelectedColor = this.SelectedColor.IsEmpty ? Color.White : SelectedColor;
            // The brushes and pen of the last paint are released before new ones are made.
            if (TitleBrush != null) { TitleBrush.Dispose(); DescriptionBrush.Dispose(); BorderPens.Dispose(); SelectedBrush.Dispose(); }
            TitleBrush = new SolidBrush(TitleColor);
            DescriptionBrush = new SolidBrush(DescriptionColor);
            BorderPens = new Pen(BodyColor);
            SelectedBrush = new SolidBrush(SelectedColor);
        }

        protected override void WndProc(ref Message m)
        {
            // WM_MOUSEWHEEL is swallowed, so the wheel never scrolls this list.
            if (m.Msg == FileIO.WM_MOUSEWHEEL)
            {
            }
            else
                base.WndProc(ref m);
        }

        /// <summary>
        /// Both raisers check for subscribers first, so with none attached the rename flow goes on
        /// silently.
        /// </summary>
        protected virtual void OnMacroMSGChanged(EventArgs e)
        {
            if (MacroMSGChanged != null)
            {
                MacroMSGChanged(this, e);
            }
        }

        protected virtual void OnUpdateChanged(EventArgs e)
        {
            if (UpdateChanged != null)
            {
                UpdateChanged(this, e);
            }
        }
    }
}
