using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// The editor's colour operations. Each returns a new 32-bit bitmap and leaves the one it is
    /// given as it was.
    /// </summary>
    public static class ColorManager
    {
        /// <summary>
        /// Takes the named colour out of the picture: each channel keeps the share the colour does
        /// not use, so red empties the red channel and purple (128, 0, 128) halves red and blue.
        /// </summary>
        public static Bitmap SwapColors(Bitmap bmp, Color colorToRemove)
        {
            Bitmap result = new Bitmap(bmp);
            int[] px = ReadPixels(result);
            for (int i = 0; i < px.Length; i++)
            {
                Color c = Color.FromArgb(px[i]);
                px[i] = Color.FromArgb(c.A, c.R * (255 - colorToRemove.R) / 255, c.G * (255 - colorToRemove.G) / 255, c.B * (255 - colorToRemove.B) / 255).ToArgb();
            }
            WritePixels(result, px);
            return result;
        }

        /// <summary>
        /// Turns the picture grey except where it has the hue of the named colour (within 30
        /// degrees, and coloured enough to show a hue), so that colour stands out.
        /// </summary>
        public static Bitmap ColorGrayscale(Bitmap bmp, Color keepColor)
        {
            Bitmap result = new Bitmap(bmp);
            int[] px = ReadPixels(result);
            float keepHue = keepColor.GetHue();
            for (int i = 0; i < px.Length; i++)
            {
                Color c = Color.FromArgb(px[i]);
                float hueDistance = Math.Abs(c.GetHue() - keepHue);
                if (Math.Min(hueDistance, 360 - hueDistance) <= 30 && c.GetSaturation() >= 0.25f && Math.Max(c.R, Math.Max(c.G, c.B)) >= 40) continue;
                int grey = (int)(c.R * 0.299 + c.G * 0.587 + c.B * 0.114);
                px[i] = Color.FromArgb(c.A, grey, grey, grey).ToArgb();
            }
            WritePixels(result, px);
            return result;
        }

        /// <summary>
        /// Removes red eye inside the ellipse drawn from start to end. The points are in the
        /// editor's picture-box coordinates (as the editor stores them), so they are mapped onto
        /// the bitmap through the size and place the picture was last painted at.
        /// </summary>
        public static Bitmap RedEyeRemoval(Bitmap bmp, PointF start, PointF end)
        {
            ImageArgs args = frmMain.Instance.MainImageArgs;
            float scaleX = (float)bmp.Width / args.PaintedWidth;
            float scaleY = (float)bmp.Height / args.PaintedHeight;
            float x1 = (Math.Min(start.X, end.X) - args.PaintedLeft) * scaleX;
            float x2 = (Math.Max(start.X, end.X) - args.PaintedLeft) * scaleX;
            float y1 = (Math.Min(start.Y, end.Y) - args.PaintedTop) * scaleY;
            float y2 = (Math.Max(start.Y, end.Y) - args.PaintedTop) * scaleY;
            float cx = (x1 + x2) / 2, cy = (y1 + y2) / 2, rx = (x2 - x1) / 2, ry = (y2 - y1) / 2;

            Bitmap result = new Bitmap(bmp);
            int[] px = ReadPixels(result);
            for (int y = Math.Max(0, (int)y1); y < Math.Min(result.Height, (int)Math.Ceiling(y2)); y++)
            {
                for (int x = Math.Max(0, (int)x1); x < Math.Min(result.Width, (int)Math.Ceiling(x2)); x++)
                {
                    float dx = (x + 0.5f - cx) / rx, dy = (y + 0.5f - cy) / ry;
                    if (dx * dx + dy * dy > 1) continue;
                    Color c = Color.FromArgb(px[y * result.Width + x]);
                    int greenBlue = (c.G + c.B) / 2;
                    // A pixel counts as red eye when its red is well above the other two.
                    if (c.R > greenBlue * 1.5f && c.R > 50)
                        px[y * result.Width + x] = Color.FromArgb(c.A, greenBlue, c.G, c.B).ToArgb();
                }
            }
            WritePixels(result, px);
            return result;
        }

        /// <summary>
        /// Gives every pixel within the tolerance (largest channel difference) of one colour
        /// another colour.
        /// </summary>
        internal static Bitmap ReplaceColor(Bitmap bmp, Color from, Color to, int tolerance)
        {
            Bitmap result = new Bitmap(bmp);
            int[] px = ReadPixels(result);
            for (int i = 0; i < px.Length; i++)
            {
                Color c = Color.FromArgb(px[i]);
                if (Math.Abs(c.R - from.R) <= tolerance && Math.Abs(c.G - from.G) <= tolerance && Math.Abs(c.B - from.B) <= tolerance)
                    px[i] = Color.FromArgb(c.A, to.R, to.G, to.B).ToArgb();
            }
            WritePixels(result, px);
            return result;
        }

        private static int[] ReadPixels(Bitmap bmp)
        {
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] px = new int[bmp.Width * bmp.Height];
            for (int y = 0; y < bmp.Height; y++)
                Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), px, y * bmp.Width, bmp.Width);
            bmp.UnlockBits(data);
            return px;
        }

        private static void WritePixels(Bitmap bmp, int[] px)
        {
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < bmp.Height; y++)
                Marshal.Copy(px, y * bmp.Width, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), bmp.Width);
            bmp.UnlockBits(data);
        }
    }
}
