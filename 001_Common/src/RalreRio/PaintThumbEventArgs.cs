using System.Drawing;
using System.Drawing.Drawing2D;

namespace RalreRio
{
    /// <summary>
    /// Scroll 뾶
    /// </summary>
    public class PaintThumbEventArgs : System.Windows.Forms.PaintEventArgs
    {
        /// <summary>
        /// Set only by the constructor and exposed without a setter, so every handler reads the
        /// state the event was raised with.
        /// </summary>
        private ControlState _controlState;

        /// <summary>
        /// ؼ״̬
        /// </summary>
        public ControlState ControlState
        {
            get { return _controlState; }
        }

        /// <summary>
        /// 뾶Ĺ캯
        /// </summary>
        /// <param name="g">Ļͼ</param>
        /// <param name="clipRect">ؼҪ</param>
        /// <param name="state">״̬</param>
        public PaintThumbEventArgs(Graphics g, Rectangle clipRect, ControlState state)
            : base(g, clipRect)
        {
            _controlState = state;
        }
    }
}
