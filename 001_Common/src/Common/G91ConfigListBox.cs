/*
 * Owner-drawn list box of ListBoxItem entries that paints every row itself: an image behind the
 * selected row, a check image for items with CheckImage set, and each title at a fixed offset.
 * Double-clicking an unchecked item lays a borderless TextBox over its row, saves the old title in
 * OldProfilePath and selects the text. Keystrokes then pass through textBox_KeyPress and
 * NameWeight, which limit characters and length. Enter leads through KeyDowns to OnChangedKey,
 * which applies a new unique name and raises UpdateChanged, while losing focus restores the old
 * title. Colour properties feed PaintInitialize, which rebuilds the brushes on every OnPaint;
 * wheel messages are swallowed and the vertical scrollbar is left out unless VerticalScrollbar is
 * set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Every entry in Items must be a ListBoxItem, because painting and renaming read Title and
    /// CheckImage from each one.
    /// </summary>
    public class G91ConfigListBox : ListBox
    {
        /// <summary>
        /// False by default, so the window is created without WS_VSCROLL (0x200000); see
        /// CreateParams.
        /// </summary>
        private bool verticalScrollbar = false;
        const int WS_VSCROLL = 0x200000;

        private Color _TitleColor;
        private Color _DescriptionColor;
        private Color _BodyColor;
        private Color _SelectedColor;
        public bool canDoubleClick { get; set; }
        /// <summary>
        /// Title of the item being renamed, saved when the edit box opens; LostFocus writes it back
        /// and OnChangedKey compares the trimmed text with it.
        /// </summary>
        public string OldProfilePath;
        /// <summary>
        /// Raised through OnUpdateChanged once a rename has been applied.
        /// </summary>
        public event EventHandler UpdateChanged;
        public event EventHandler MacroMSGChanged;
        /// <summary>
        /// An unset colour (Color.Empty) is replaced on the next paint by PaintInitialize: black
        /// for title and description, LightSteelBlue for body, white for selected.
        /// </summary>
        public Color TitleColor
        {
            get
            {
                return _TitleColor;
            }
            set
            {
                try
                {
                    _TitleColor = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }
        public Color DescriptionColor
        {
            get
            {
                return _DescriptionColor;
            }
            set
            {
                try
                {
                    _DescriptionColor = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }
        public Color BodyColor
        {
            get
            {
                return _BodyColor;
            }
            set
            {
                try
                {
                    _BodyColor = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }
        public Color SelectedColor
        {
            get
            {
                return _SelectedColor;
            }
            set
            {
                try
                {
                    _SelectedColor = value;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }
        /// <summary>
        /// Item whose row the edit box covers; null until the first double-click, and the box is
        /// only made visible after it is set.
        /// </summary>
        private ListBoxItem clickItem = null;
        /// <summary>
        /// One TextBox reused for every rename; it becomes a child of the list box on the first
        /// double-click.
        /// </summary>
        private TextBox txtEdit = new TextBox();
        public G91ConfigListBox()
            : base()
        {
            // With OwnerDrawVariable and UserPaint all rows are drawn in OnPaint; double buffering
            // keeps the many Refresh calls from flickering.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Row tops are computed as (i - TopIndex) * ItemHeight both in OnPaint and when
            // placing the edit box, so rows are 20 pixels apart.
            this.ItemHeight = 20;
            // Losing focus while the box shows cancels the edit. The renaming only takes effect
            // through Enter in KeyDowns.
            txtEdit.LostFocus += new EventHandler(LostFocus);
            txtEdit.KeyDown += new KeyEventHandler(KeyDowns);
            // Each typed character is filtered before it reaches the box.
            txtEdit.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
        }

        public void LostFocus(object sender, EventArgs e)
        {
            // If hiding the box in OnChangedKey moves focus away, this handler runs with Visible
            // already false and returns, so the applied title is not reverted.
            if (!txtEdit.Visible) return;
            try
            {
                clickItem.Title = OldProfilePath;
                txtEdit.Visible = false;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Only Enter acts; text that is empty or only spaces is ignored and the box stays open.
        /// </summary>
        public void KeyDowns(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!string.IsNullOrEmpty(txtEdit.Text.Trim()))
                {
                    OnChangedKey();
                }
            }
        }
        /// <summary>
        /// Outcomes traced from the text: equal to the item's own title closes the box; equal to
        /// another item's title closes it with the old name kept (items "A" and "B", renaming "A"
        /// to "B" leaves "A"); equal to OldProfilePath once trimmed leaves the box open; anything
        /// else is applied.
        /// </summary>
        public void OnChangedKey()
        {
            bool isContain = false;
            // Does nothing unless an edit is open with non-empty text.
            if (txtEdit != null && !string.IsNullOrEmpty(txtEdit.Text) && txtEdit.Visible)
            {
                if (clickItem.Title != txtEdit.Text)
                {
                    // The comparison is exact and case-sensitive; the item being renamed cannot
                    // match, since its title differs from the text at this point.
                    foreach (ListBoxItem ei in Items)
                    {
                        if (ei.Title == txtEdit.Text)
                        {
                            isContain = true;
                            break;
                        }
                    }
                    // A name matching another entry is refused: the edit is cancelled as on
                    // LostFocus and the title keeps OldProfilePath. Only the other branch
                    // re-selects the item, applies the name and reports it.
                    if (isContain)
                    {
                        txtEdit.Visible = false;
                    }
                    else
                    {
                        if (txtEdit.Text.Trim() != OldProfilePath)
                        {
                            // The renamed item is selected again, so SelectedItem refers to it
                            // when UpdateChanged handlers run.
                            this.SelectedItem = clickItem;
                            txtEdit.Visible = false;
                            clickItem.Title = txtEdit.Text;
                            OnUpdateChanged(EventArgs.Empty);
                        }

                    }


                }
                else
                {
                    txtEdit.Visible = false;
                }
            }
        }
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts a single character that is a CJK ideograph from 一 to 龥, an underscore, an
            // ASCII letter or a digit.
            System.Text.RegularExpressions.Regex regex =
                  new System.Text.RegularExpressions.Regex("^[一-龥_a-zA-Z0-9]+$");
            // NameWeight counts the pending key as well, so the check applies to the length the
            // name would reach. Example: "ab12" is 4, and typing one CJK character makes it 6. The
            // limit of 20 allows 20 letters or digits, or 10 wide characters. Backspace always
            // passes, so a name over the limit can still be shortened.
            if (NameWeight(e) <= 20 || e.KeyChar == (char)8)
            {

                // A character outside that set is blocked, except Backspace (char 8), which stays
                // unhandled so the box deletes as usual.
                if (!regex.IsMatch(e.KeyChar.ToString()))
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
            else
                e.Handled = true;
        }
        /// <summary>
        /// Letters and digits weigh 1 and any character above 0xFF weighs 2; underscore and other
        /// ASCII characters weigh 0. Example: text "ab" with "b" selected and '中' pressed gives 2 +
        /// 1 = 3.
        /// </summary>
        private int NameWeight(KeyPressEventArgs e)
        {
            System.Text.RegularExpressions.Regex regexDoubleType =
                          new System.Text.RegularExpressions.Regex("^[^\x00-\xff]");
            System.Text.RegularExpressions.Regex regexLetter =
                   new System.Text.RegularExpressions.Regex("^[a-zA-Z]");
            System.Text.RegularExpressions.Regex regexDigit =
                   new System.Text.RegularExpressions.Regex("^[0-9]");
            int number = 0;
            int wideNumber = 0;
            // The pending key is weighed first, then every character already in the box except
            // the selected ones, which the key replaces.
            if (regexLetter.IsMatch(e.KeyChar.ToString()))
            {
                number += 1;
            }
            if (regexDoubleType.IsMatch(e.KeyChar.ToString()))
            {
                wideNumber += 2;
            }
            if (regexDigit.IsMatch(e.KeyChar.ToString()))
            {
                number += 1;
            }
            // Because the selected span is removed first, typing over a full selection, as after
            // SelectAll on double-click, counts only the new key.
            foreach (char ss in txtEdit.Text.Remove(txtEdit.SelectionStart, txtEdit.SelectionLength))
            {
                if (regexLetter.IsMatch(ss.ToString()))
                {
                    number += 1;
                }
                else if (regexDoubleType.IsMatch(ss.ToString()))
                {
                    wideNumber += 2;
                }
                else if (regexDigit.IsMatch(ss.ToString()))
                {
                    number += 1;
                }
            }
            return number + wideNumber;
        }

        /// <summary>
        /// Every item is drawn on each paint, including rows above TopIndex, whose Y is negative
        /// and falls outside the client area: TopIndex 3 and i 1 give Y = (-3 + 1) * 20 = -40.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            PaintInitialize();
            for (int i = 0; i < Items.Count; i++)
            {
                ItemRec.X = 1;
                ItemRec.Y = (-TopIndex + i) * ItemHeight;
                ItemRec.Width = this.Width - 3;
                ItemRec.Height = ItemHeight - 2;
                // Only SelectedIndex gets the highlight; when it is -1 every row is drawn as
                // normal.
                if (this.SelectedIndex == i)
                {
                    DrawSelectItems(pe, i, ItemRec);
                }
                else DrawNormalItems(pe, i, ItemRec);
            }
            base.OnPaint(pe);
        }
        /// <summary>
        /// The highlight image is fixed at 170 by 20 pixels whatever the control's width; the white
        /// title starts at x 25, to the right of the 20-pixel check image.
        /// </summary>
        private void DrawSelectItems(PaintEventArgs pe, int Index, Rectangle rec)
        {
            ListBoxItem item = Items[Index] as ListBoxItem;
            SolidBrush whiteBrush = new SolidBrush(Color.White);
            pe.Graphics.DrawImage(Resource1.hsz06, rec.X, rec.Y + 2, 170, 20);
            if (item.CheckImage)
            {
                pe.Graphics.DrawImage(Resource1.pzwj08, rec.X, rec.Y + 5, 20, 15);
                pe.Graphics.DrawString(item.Title, this.Font, whiteBrush, 25f, rec.Y + 4);
            }
            else
            {
                pe.Graphics.DrawString(item.Title, this.Font, whiteBrush, 25f, rec.Y + 4);
            }
            whiteBrush.Dispose();
        }
        /// <summary>
        /// Uses TitleBrush, so PaintInitialize must run first, as OnPaint does.
        /// </summary>
        private void DrawNormalItems(PaintEventArgs pe, int Index, Rectangle rec)
        {
            ListBoxItem item = Items[Index] as ListBoxItem;
            if (item.CheckImage)
            {
                pe.Graphics.DrawImage(Resource1.pzwj08, rec.X, rec.Y + 5, 20, 15);
            }
            pe.Graphics.DrawString(item.Title, this.Font, TitleBrush, 25f, rec.Y + 4);
        }
        private void DrawDisbledItems(PaintEventArgs pe, int Index)
        {
        }

        /// <summary>
        /// Refresh repaints before the click is passed on to the base handler.
        /// </summary>
        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            this.Refresh();
            base.OnMouseClick(e);
        }
        private void OnClick(object sender, EventArgs e)
        {
            string s = @"^\b+$";
            System.Text.RegularExpressions.Regex Obj_Reg = new System.Text.RegularExpressions.Regex(s);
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
            if (Obj_Reg.IsMatch(txtEdit.Text))
            {
                txtEdit.Visible = false;
            }
            else
            {
                this.SelectedItem = clickItem;

            }
            PaintEventArgs pes = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
            OnPaint(pes);
            this.Refresh();
            pes.Graphics.Dispose();
        }
        private bool isregex(string regexvalue, string itemvalue)
        {
            try
            {
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(regexvalue);
                if (r.IsMatch(itemvalue))
                    return true;
                else
                    return false;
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
            PaintEventArgs pes = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
            OnPaint(pes);
            this.Refresh();
            pes.Graphics.Dispose();
        }
        /// <summary>
        /// Repaints, then opens the edit box only for a selected item without CheckImage, so
        /// checked items cannot be renamed.
        /// </summary>
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            PaintEventArgs pes = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
            OnPaint(pes);
            this.Refresh();
            pes.Graphics.Dispose();
            if (this.SelectedIndex >= 0 && !((ListBoxItem)Items[this.SelectedIndex]).CheckImage)
            {
                int i = this.SelectedIndex;
                clickItem = (ListBoxItem)Items[this.SelectedIndex];
                if (!clickItem.CheckImage)
                {

                    string index_text = clickItem.Title;
                    Rectangle ItemRec = new Rectangle();
                    txtEdit.BorderStyle = BorderStyle.None;
                    ItemRec.X = 1;
                    // The box is placed 4 pixels below the row top, the same offset the title text
                    // uses, and is 30 pixels narrower than the control.
                    ItemRec.Y = (-TopIndex + i) * ItemHeight;
                    ItemRec.Width = this.Width - 30;
                    ItemRec.Height = ItemHeight;
                    txtEdit.Font = new Font("微软雅黑", 9);
                    txtEdit.Parent = this;
                    txtEdit.Location = new Point(ItemRec.X + 5, ItemRec.Y + 4);
                    txtEdit.Size = new Size(ItemRec.Width, ItemRec.Height);
                    txtEdit.Visible = true;
                    OldProfilePath = index_text;
                    txtEdit.Text = index_text;
                    txtEdit.Focus();//获取焦点
                    // With all text selected, the first typed key replaces the whole name, and
                    // NameWeight counts only that key.
                    txtEdit.SelectAll();
                }
                else
                    OnUpdateChanged(EventArgs.Empty);

            }
            base.OnMouseDoubleClick(e);
        }
        /// <summary>
        /// Read when the window handle is created; because WS_VSCROLL is cleared here,
        /// VerticalScrollbar calls RecreateHandle so a change takes effect.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parms = base.CreateParams;
                if (!verticalScrollbar) parms.Style &= ~WS_VSCROLL;
                return parms;
            }
        }
        /// <summary>
        /// Gets or sets whether the control displays a vertical scrollbar.
        /// </summary>
        public virtual bool VerticalScrollbar { get { return verticalScrollbar; } set { if (!verticalScrollbar == value) { verticalScrollbar = value; this.RecreateHandle(); } } }
        /// <summary>
        /// Reused for every row in OnPaint.
        /// </summary>
        private Rectangle ItemRec;
        Pen BorderPens;
        Brush TitleBrush;
        Brush DescriptionBrush;
        Brush SelectedBrush;
        /// <summary>
        /// Called at the start of each OnPaint; defaulted colours are written back through the
        /// properties, so they stay set for later paints.
        /// </summary>
        private void PaintInitialize()
        {
            TitleColor = TitleColor.IsEmpty ? Color.Black : TitleColor;
            DescriptionColor = DescriptionColor.IsEmpty ? Color.Black : DescriptionColor;
            BodyColor = BodyColor.IsEmpty ? Color.LightSteelBlue : BodyColor;
            SelectedColor = SelectedColor.IsEmpty ? Color.White : SelectedColor;
            // The brushes and pen of the last paint are released before new ones are made.
            if (TitleBrush != null) { TitleBrush.Dispose(); DescriptionBrush.Dispose(); BorderPens.Dispose(); SelectedBrush.Dispose(); }
            TitleBrush = new SolidBrush(TitleColor);
            DescriptionBrush = new SolidBrush(DescriptionColor);
            BorderPens = new Pen(BodyColor);
            SelectedBrush = new SolidBrush(SelectedColor);
        }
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
        /// <summary>
        /// WM_MOUSEWHEEL is dropped without reaching the base procedure, so the wheel never scrolls
        /// the list; every other message is handled normally.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == FileIO.WM_MOUSEWHEEL)
            {

            }
            else base.WndProc(ref m);
        }
    }
}
