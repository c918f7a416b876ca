// Stand-in for the outside list view library EXControls, which can't be had: an owner-drawn
// details list that can hold a control in a cell, with only the members Program uses.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EXControls
{
    public class EXListView : ListView
    {
        readonly Dictionary<EXControlListViewSubItem, Control> cellControls = new Dictionary<EXControlListViewSubItem, Control>();

        public EXListView()
        {
            OwnerDraw = true;
            View = View.Details;
            HeadColor = SystemColors.Control;
            RowBackColor2 = BackColor;
            SelectedColor = SystemColors.Highlight;
        }

        public int ControlPadding { get; set; }
        public Color HeadColor { get; set; }
        public Color RowBackColor2 { get; set; }
        public Color SelectedColor { get; set; }

        /// <summary>Puts the control in the subitem's cell; it follows the cell when the list is drawn.</summary>
        public void AddControlToSubItem(Control control, EXControlListViewSubItem subItem)
        {
            cellControls[subItem] = control;
            subItem.Control = control;
            Controls.Add(control);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            using (SolidBrush back = new SolidBrush(HeadColor))
                e.Graphics.FillRectangle(back, e.Bounds);
            TextRenderer.DrawText(e.Graphics, e.Header.Text, Font, e.Bounds, Color.White,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            Color back = e.Item.Selected ? SelectedColor : (e.ItemIndex % 2 == 1 ? RowBackColor2 : BackColor);
            using (SolidBrush brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, e.Bounds);
            EXControlListViewSubItem cell = e.SubItem as EXControlListViewSubItem;
            if (cell != null && cell.Control != null)
            {
                Rectangle r = e.Bounds;
                r.Inflate(-ControlPadding, -1);
                cell.Control.Bounds = r;
            }
            else
                TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, e.Bounds, e.Item.Selected ? Color.White : ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class EXListViewItem : ListViewItem
    {
        public EXListViewItem(string text) : base(text)
        {
        }
    }

    public class EXListViewSubItem : ListViewItem.ListViewSubItem
    {
        public EXListViewSubItem(string text)
        {
            Text = text;
        }
    }

    public class EXControlListViewSubItem : ListViewItem.ListViewSubItem
    {
        public Control Control { get; set; }
    }
}
