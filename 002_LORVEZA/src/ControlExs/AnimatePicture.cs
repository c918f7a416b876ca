/*
 * A PictureBox that plays an animation from its own list of images, with an AnimateImage object
 * choosing the frame. setEventAndStart connects the frame-change event to Invalidate and starts
 * playback. Each repaint then draws the liImg entry at the current frame index, stretched to the
 * control's size. Both properties must be set before that call; otherwise nothing is connected or
 * drawn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace ControlExs
{
    public class AnimatePicture : PictureBox
    {
        public AnimatePicture()
        {
            SetStyles();

        }
        private void SetStyles()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
        }


        /// <summary> 动画播放控制器 </summary>
        public AnimateImage animateImage
        {
            get;
            set;
        }

        /// <summary> 图片集合 </summary>
        public List<Image> liImg
        {
            get;
            set;
        }



        /// <summary> 重绘 </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // base.OnPaint isn't called, so neither the PictureBox Image nor any Paint handlers
            // appear. If either property is null, only the background shows.
            if (animateImage != null && liImg != null)
            {
                Image img = animateImage.Image;
                // The lock on animateImage.Image is held during the draw. That Image must not be
                // null, and liImg needs an entry for every CurrentFrame value, or the paint
                // throws.
                Monitor.Enter(img);
                try
                {
                    pe.Graphics.DrawImage(liImg[animateImage.CurrentFrame], 0, 0, Width, Height);
                }
                finally
                {
                    Monitor.Exit(img);
                }
            }
        }

        public void setEventAndStart()
        {
            if (animateImage != null && liImg != null)
            {
                // Each call adds another handler, so calling this twice invalidates twice per
                // frame change.
                animateImage.OnFrameChanged += new EventHandler(animateImage_OnFrameChanged);

                animateImage.Play();
            }
        }

        void animateImage_OnFrameChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
    }
}
