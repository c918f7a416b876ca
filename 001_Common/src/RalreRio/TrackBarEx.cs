using System.Windows.Forms;

namespace RalreRio
{
    /// <summary>
    /// A track bar that can sit on a transparent background.
    /// </summary>
    public class TrackBarEx : TrackBar
    {
        public TrackBarEx()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public TrackBarColorTable ColorTable { get; set; }
    }
}
