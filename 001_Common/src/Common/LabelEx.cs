/*
 * A Label subclass whose drawing depends on _TempTag. Values 1 to 9 draw Num, zero-padded by
 * Format, at the fixed point (20, 15): green for 1 and white for the rest. Any other value draws
 * only a thick brown frame. The remaining properties only store values for callers. KeyRecord is a
 * serializable bag of plain fields.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Common
{
    /// <summary>
    /// Each field is a plain backing store behind an underscore-prefixed property with no checks.
    /// Setting a property does not repaint the label, so callers must invalidate it themselves to
    /// show a new _Num or _TempTag.
    /// </summary>
    public class LabelEx : System.Windows.Forms.Label
    {
        private int ReadType;

        public int _ReadType
        {
            get { return ReadType; }
            set { ReadType = value; }
        }
        /// <summary>
        /// The value drawn as text for tags 1 to 9, after Format pads it.
        /// </summary>
        private int Num;

        public int _Num
        {
            get { return Num; }
            set { Num = value; }
        }
        /// <summary>
        /// The initial value 0 falls to the default branch of OnPaint, so a new label shows only
        /// the brown frame until a tag from 1 to 9 is set.
        /// </summary>
        private int TempTag;

        public int _TempTag
        {
            get { return TempTag; }
            set { TempTag = value; }
        }

        private long Time;

        public long _time
        {
            get { return Time; }
            set { Time = value; }
        }
        private byte Code;

        public byte _code
        {
            get { return Code; }
            set { Code = value; }
        }
        private bool Line;

        public bool _Line
        {
            get { return Line; }
            set { Line = value; }
        }
        private int X;

        public int _X
        {
            get { return X; }
            set { X = value; }
        }
        private int Y;

        public int _Y
        {
            get { return Y; }
            set { Y = value; }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            // Cases 2 to 9 draw exactly the same thing; only case 1 differs, and only in its
            // color.
            switch (TempTag)
            {
                case 1:
                    using (System.Drawing.SolidBrush Brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.Green))
                    {
                        // The text is always drawn at the fixed offset (20, 15), ignoring
                        // TextAlign and the label size, so text past the bounds is clipped.
                        g.DrawString(Format(), Font, Brush1, new System.Drawing.PointF(20f, 15f));
                    }
                    break;
                case 2:
                    using (System.Drawing.SolidBrush Brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {
                        g.DrawString(Format(), Font, Brush1, new System.Drawing.PointF(20f, 15f));
                    }
                    break;
                case 3:
                    using (System.Drawing.SolidBrush Brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {
                        g.DrawString(Format(), Font, Brush1, new System.Drawing.PointF(20f, 15f));
                    }
                    break;
                case 4:
                    using (System.Drawing.SolidBrush Brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {
                        g.DrawString(Format(), Font, Brush1, new System.Drawing.PointF(20f, 15f));
                    }
                    break;
                case 5:
                    using (System.Drawing.SolidBrush Brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {
                        g.DrawString(Format(), Font, Brush1, new System.Drawing.PointF(20f, 15f));
                    }
                    break;
                case 6:
                    using (System.Drawing.SolidBrush Brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {
                        g.DrawString(Format(), Font, Brush1, new System.Drawing.PointF(20f, 15f));
                    }
                    break;
                case 7:
                    using (System.Drawing.SolidBrush Brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {
                        g.DrawString(Format(), Font, Brush1, new System.Drawing.PointF(20f, 15f));
                    }
                    break;
                case 8:
                    using (System.Drawing.SolidBrush Brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {

                        g.DrawString(Format(), Font, Brush1, new System.Drawing.PointF(20f, 15f));
                    }
                    break;
                case 9:
                    using (System.Drawing.SolidBrush Brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {
                        g.DrawString(Format(), Font, Brush1, new System.Drawing.PointF(20f, 15f));
                    }
                    break;
                default:
                    // An 8-pixel pen is centered on the rectangle edge, so roughly half its width
                    // falls outside the client area and is clipped.
                    using (System.Drawing.Pen Pen1 = new System.Drawing.Pen(System.Drawing.Color.Brown, 8))
                    {
                        System.Drawing.Rectangle Rect = new System.Drawing.Rectangle(
                        new System.Drawing.Point(0, 0),
                        new System.Drawing.Size(Width, Height));
                        g.DrawRectangle(Pen1, Rect);
                    }
                    break;
            }

            // This runs after the custom drawing, so the Label's own painting and any Paint
            // handlers draw on top of it.
            base.OnPaint(e);
        }
        /// <summary>
        /// One builder is reused by every Format call and cleared at its start. Each call still
        /// returns its own string from ToString.
        /// </summary>
        System.Text.StringBuilder sb = new System.Text.StringBuilder();


        /// <summary>
        /// Pads Num with leading zeros to four characters. For example, 7 gives "0007", 42 gives
        /// "0042" and 123 gives "0123". Values of 1000 or more come back unpadded, so 12345 gives
        /// "12345". A negative number takes the first branch, so -5 gives "000-5".
        /// </summary>
        public string Format()
        {
            sb.Remove(0, sb.Length);
            if (Num < 10)
            {
                return sb.Append("000").Append(Num).ToString();
            }
            else if (Num >= 10 && Num < 100)
            {
                return sb.Append("00").Append(Num).ToString();
            }
            else if (Num >= 100 && Num < 1000)
            {
                return sb.Append("0").Append(Num).ToString();
            }
            else if (Num >= 1000)
            {
                return Num.ToString();
            }
            return sb.Append("0").ToString();
        }
    }
    /// <summary>
    /// A serializable record with public fields only and no behavior. A new instance holds 0, false
    /// and null.
    /// </summary>
    [Serializable]
    public class KeyRecord
    {
        public int vCode;
        public bool extKey;
        public bool downUp;
        public int sleeptime;
        public string vKName;
        public int num;
    }
}
