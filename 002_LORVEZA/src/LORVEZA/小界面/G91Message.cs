using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORVEZA.小界面
{
    /// <summary>
    /// The program's message box. Kind 1 shows the text with OK; kind 2 asks, and ShowDialog
    /// returns DialogResult.OK when the user confirms.
    /// </summary>
    public class G91Message : Form
    {
        public G91Message(string text, int kind)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.FromArgb(36, 36, 36);
            ForeColor = Color.White;
            ClientSize = new Size(300, 130);
            Label label = new Label();
            label.Text = text;
            label.Name = "lblText";
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Bounds = new Rectangle(10, 15, 280, 60);
            Controls.Add(label);
            Button ok = Add("确定", DialogResult.OK, kind == 2 ? 60 : 110);
            AcceptButton = ok;
            if (kind == 2)
                CancelButton = Add("取消", DialogResult.Cancel, 160);
        }

        Button Add(string caption, DialogResult result, int x)
        {
            Button button = new Button();
            button.Text = caption;
            button.DialogResult = result;
            button.FlatStyle = FlatStyle.Flat;
            button.Bounds = new Rectangle(x, 88, 80, 28);
            Controls.Add(button);
            return button;
        }
    }
}
