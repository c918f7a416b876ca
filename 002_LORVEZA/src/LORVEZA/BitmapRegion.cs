/*
 * Gives WinForms controls an outline cut from a bitmap. CreateControlRegion resizes the control to
 * the bitmap and shows the bitmap on it. It then sets the control's Region to a GraphicsPath made
 * of one-pixel-high rectangles, one for each horizontal run of visible pixels. Forms decide which
 * pixels are visible by an alpha threshold through GetNoneTransparentRegion. Buttons and picture
 * boxes use CalculateControlGraphicsPath instead, which treats the colour of the top-left pixel as
 * the transparent colour.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LORVEZA
{
    public class BitmapRegion
    {
        
        /// <summary>
        /// A null control or bitmap returns with nothing changed. Otherwise the size is copied
        /// first, and a control that is not a Form, Button or PictureBox is only resized and gets
        /// no region.
        /// </summary>
        public static void CreateControlRegion(Control control, Bitmap bitmap)
        {
            if ((control == null) || (bitmap == null))
            {
                return;
            }
            control.Width = bitmap.Width;
            control.Height = bitmap.Height;
            if (control is Form)
            {
                Form form = (Form)control;
                form.Width = control.Width;
                form.Height = control.Height;
                // Without a border, the window's top-left corner is the bitmap's top-left corner,
                // so the region, measured from the window corner, lines up with the drawn
                // background image.
                form.FormBorderStyle = FormBorderStyle.None;
                form.BackgroundImage = bitmap;
                // Threshold 100: pixels with alpha 101 to 255 stay visible, and pixels with alpha
                // 0 to 100 are cut out.
                GraphicsPath noneTransparentRegion = GetNoneTransparentRegion(bitmap, 100);
                form.Region = new Region(noneTransparentRegion);
            }
            else if (control is Button)
            {
                Button button = (Button)control;
                button.Text = "";
                button.Cursor = Cursors.Hand;
                button.BackgroundImage = bitmap;
                GraphicsPath path = CalculateControlGraphicsPath(bitmap);
                button.Region = new Region(path);
            }
            else if (control is PictureBox)
            {
                PictureBox box = (PictureBox)control;
                box.Text = "";
                box.Cursor = Cursors.Hand;
                box.Image = bitmap;
                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);
                box.Region = new Region(graphicsPath);
            }
        }

        /// <summary>
        /// Any pixel whose colour differs from pixel (0,0) is kept. Example row of width 4,
        /// key,A,A,key: at j=1 the inner loop walks x to 3, adds rectangle (1,y,2,1), and sets j=3.
        /// </summary>
        private static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            GraphicsPath path = new GraphicsPath();
            Color color = bitmap.GetPixel(0, 0);
            int startX = 0;
            for (int i = 0; i < bitmap.Height; i++)
            {
                startX = 0;
                for (int j = 0; j < bitmap.Width; j++)
                {
                    Color transparent;
                    if (bitmap.GetPixel(j, i) != color)
                    {
                        startX = j;
                        int x = startX;
                        while (x < bitmap.Width)
                        {
                            transparent = bitmap.GetPixel(x, i);
                            if (transparent == color)
                            {
                                break;
                            }
                            x++;
                        }
                        path.AddRectangle(new Rectangle(startX, i, x - startX, 1));
                        // The for loop's j++ then skips pixel x, which either equals the key
                        // colour or lies past the row end, so no pixel is scanned twice.
                        j = x;
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// Pixels whose alpha is above the threshold are visible. Row alphas 0,255,255,0,255 with
        /// alpha 100 give rectangles (1,y,2,1) and (4,y,1,1), because after each run the for loop's
        /// x++ steps over the transparent pixel at nEnd.
        /// </summary>
        public static GraphicsPath GetNoneTransparentRegion(Bitmap img, byte alpha)//设置了透明色值为alpha
        {

            int Height = img.Height;
            int Width = img.Width;

            // 显示的区域
            GraphicsPath graphPath = new GraphicsPath();
            //一行一行的进行扫描
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    while (x < Width && img.GetPixel(x, y).A <= alpha)
                    {
                        x++;
                    }
                    int nStart = x;//这里表示起点
                    while (x < Width && img.GetPixel(x, y).A > alpha)
                    {
                        x++;
                    }
                    // When a row ends in transparent pixels, the skip loop stops at Width, so
                    // nStart equals nEnd and pixel x-1 is transparent; the check below then drops
                    // that empty run. x is at least 1 here, since one of the two loops always
                    // advances it.
                    int nEnd = x;//这里表示终点
                    //最后结果可能是 一个单独区域 所以进行判断
                    if (img.GetPixel(x - 1, y).A > alpha)
                    {
                        graphPath.AddRectangle(new Rectangle(nStart, y, nEnd - nStart, 1));
                    }
                }
            }
            return graphPath;
        }
    }
}
