using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElreNor
{
    public static class CalculateShape
    {
        /// <summary>
        /// The polygon with each point moved offset pixels towards its centre on both axes.
        /// </summary>
        public static GraphicsPath GetOffSetGraphicsPath(int offset, Point[] points)
        {
            float cx = 0, cy = 0;
            foreach (Point p in points)
            {
                cx += p.X;
                cy += p.Y;
            }
            cx /= points.Length;
            cy /= points.Length;
            Point[] inset = new Point[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                int dx = points[i].X < cx ? offset : (points[i].X > cx ? -offset : 0);
                int dy = points[i].Y < cy ? offset : (points[i].Y > cy ? -offset : 0);
                inset[i] = new Point(points[i].X + dx, points[i].Y + dy);
            }
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(inset);
            return path;
        }
    }
}
