/*
 * Switches a Graphics object's text rendering hint for a while, to anti-aliasing by default, and
 * restores the previous hint on Dispose, so it is meant to wrap drawing in a using block.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace RalreRio
{
    internal class TextRenderingHintGraphics : IDisposable
    {
        private Graphics _graphics;
        private TextRenderingHint _oldTextRenderingHint;

        public TextRenderingHintGraphics(Graphics graphics)
            : this(graphics, TextRenderingHint.AntiAlias)
        {

        }

        public TextRenderingHintGraphics(Graphics graphics,
            TextRenderingHint newTextRenderingHint)
        {
            _graphics = graphics;
            // The old hint is saved before it is changed so Dispose can put it back; the Graphics
            // itself is never disposed here.
            _oldTextRenderingHint = graphics.TextRenderingHint;
            _graphics.TextRenderingHint = newTextRenderingHint;
        }

        public void Dispose()
        {
            _graphics.TextRenderingHint = _oldTextRenderingHint;
        }
    }
}
