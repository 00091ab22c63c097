using System;
using System.Drawing;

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
            int[] px = ReadPixels(bmp);
            for (int i = 0; i < px.Length; i++)
            {
                Color c = Color.FromArgb(px[i]);
                px[i] = Color.FromArgb(c.A, c.R * (255 - colorToRemove.R) / 255, c.G * (255 - colorToRemove.G) / 255, c.B * (255 - colorToRemove.B) / 255).ToArgb();
            }
            return ToBitmap(px, bmp.Width, bmp.Height);
        }

        /// <summary>
        /// Turns the picture grey except where it has the hue of the named colour (within 30
        /// degrees, and coloured enough to show a hue), so that colour stands out.
        /// </summary>
        public static Bitmap ColorGrayscale(Bitmap bmp, Color keepColor)
        {
            int[] px = ReadPixels(bmp);
            float keepHue = keepColor.GetHue();
            for (int i = 0; i < px.Length; i++)
            {
                Color c = Color.FromArgb(px[i]);
                float hueDistance = Math.Abs(c.GetHue() - keepHue);
                if (Math.Min(hueDistance, 360 - hueDistance) <= 30 && c.GetSaturation() >= 0.25f && Math.Max(c.R, Math.Max(c.G, c.B)) >= 40) continue;
                int grey = (int)(c.R * 0.299 + c.G * 0.587 + c.B * 0.114);
                px[i] = Color.FromArgb(c.A, grey, grey, grey).ToArgb();
            }
            return ToBitmap(px, bmp.Width, bmp.Height);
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

            int[] px = ReadPixels(bmp);
            for (int y = Math.Max(0, (int)y1); y < Math.Min(bmp.Height, (int)Math.Ceiling(y2)); y++)
            {
                for (int x = Math.Max(0, (int)x1); x < Math.Min(bmp.Width, (int)Math.Ceiling(x2)); x++)
                {
                    float dx = (x + 0.5f - cx) / rx, dy = (y + 0.5f - cy) / ry;
                    if (dx * dx + dy * dy > 1) continue;
                    Color c = Color.FromArgb(px[y * bmp.Width + x]);
                    int greenBlue = (c.G + c.B) / 2;
                    // A pixel counts as red eye when its red is well above the other two.
                    if (c.R > greenBlue * 1.5f && c.R > 50)
                        px[y * bmp.Width + x] = Color.FromArgb(c.A, greenBlue, c.G, c.B).ToArgb();
                }
            }
            return ToBitmap(px, bmp.Width, bmp.Height);
        }

        /// <summary>
        /// Gives every pixel within the tolerance (largest channel difference) of one colour
        /// another colour.
        /// </summary>
        internal static Bitmap ReplaceColor(Bitmap bmp, Color from, Color to, int tolerance)
        {
            int[] px = ReadPixels(bmp);
            for (int i = 0; i < px.Length; i++)
            {
                Color c = Color.FromArgb(px[i]);
                if (Math.Abs(c.R - from.R) <= tolerance && Math.Abs(c.G - from.G) <= tolerance && Math.Abs(c.B - from.B) <= tolerance)
                    px[i] = Color.FromArgb(c.A, to.R, to.G, to.B).ToArgb();
            }
            return ToBitmap(px, bmp.Width, bmp.Height);
        }

        // The pixels as ARGB values: Convolution's bytes (blue, green, red, alpha) read as ints.
        private static int[] ReadPixels(Bitmap bmp)
        {
            byte[] bytes = Convolution.GetPixels(bmp);
            int[] px = new int[bytes.Length / 4];
            Buffer.BlockCopy(bytes, 0, px, 0, bytes.Length);
            return px;
        }

        private static Bitmap ToBitmap(int[] px, int w, int h)
        {
            byte[] bytes = new byte[px.Length * 4];
            Buffer.BlockCopy(px, 0, bytes, 0, bytes.Length);
            return Convolution.ToBitmap(bytes, w, h);
        }
    }
}
