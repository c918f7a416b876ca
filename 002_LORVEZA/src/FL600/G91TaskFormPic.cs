using System;
using System.Drawing;
using System.Windows.Forms;

namespace FL600
{
    /// <summary>
    /// The news pop-up of a task with a picture: G91TaskForm with taskEntity.img over its text.
    /// </summary>
    public class G91TaskFormPic : G91TaskForm
    {
        PictureBox picTask = new PictureBox();

        public G91TaskFormPic()
        {
            picTask.Name = "picTask";
            picTask.Bounds = new Rectangle(0, 53, 265, 82);
            picTask.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(picTask);
            picTask.BringToFront();
        }

        protected override void OnLoad(EventArgs e)
        {
            picTask.Image = taskEntity.img;
            base.OnLoad(e);
        }
    }
}
