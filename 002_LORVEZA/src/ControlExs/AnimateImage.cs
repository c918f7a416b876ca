using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace ControlExs
{
    /// <summary>
    /// Steps through the frames of an animated image and tells when the frame changes.
    /// </summary>
    public class AnimateImage
    {
        public AnimateImage(Image image)
        {
            Image = image;
        }

        public Image Image { get; private set; }

        public int CurrentFrame { get; private set; }

        public event EventHandler OnFrameChanged;

        public void Play()
        {
            if (ImageAnimator.CanAnimate(Image))
                ImageAnimator.Animate(Image, FrameChanged);
        }

        void FrameChanged(object sender, EventArgs e)
        {
            lock (Image)
            {
                int frames = Image.GetFrameCount(FrameDimension.Time);
                CurrentFrame = (CurrentFrame + 1) % frames;
            }
            if (OnFrameChanged != null) OnFrameChanged(this, e);
        }
    }
}
