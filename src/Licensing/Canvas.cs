using System;
using System.Drawing;

namespace Licensing
{
    /// <summary>
    /// Canvas size: a new picture of the given size, filled with the background colour, with the
    /// old picture in its middle at its own pixel size (cut off where the canvas is smaller).
    /// </summary>
    internal static class Canvas
    {
        /// <param name="width">Canvas width in the chosen unit (exactly one of pixels .. points is set).</param>
        /// <param name="height">Canvas height in the chosen unit; not used when keepRatio is set.</param>
        /// <param name="keepRatio">The height follows the width in the picture's own proportions.</param>
        public static Bitmap CreateCanvas(Bitmap bmp, decimal width, decimal height, Color backgroundColor, bool keepRatio,
            bool pixels, bool percentage, bool inches, bool cm, bool points)
        {
            // Inches, cm and points go through the picture's own resolution, percentages through its size.
            float dpiX = Dpi(bmp.HorizontalResolution), dpiY = Dpi(bmp.VerticalResolution);
            int w = ToPixels(width, bmp.Width, dpiX, pixels, percentage, inches, cm, points);
            int h = keepRatio
                ? (int)Math.Round((double)w * bmp.Height / bmp.Width)
                : ToPixels(height, bmp.Height, dpiY, pixels, percentage, inches, cm, points);

            Bitmap result = new Bitmap(Math.Max(1, w), Math.Max(1, h));
            result.SetResolution(dpiX, dpiY);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(backgroundColor);
                g.DrawImage(bmp, new Rectangle((result.Width - bmp.Width) / 2, (result.Height - bmp.Height) / 2, bmp.Width, bmp.Height));
            }
            return result;
        }

        /// <summary>
        /// A picture's resolution; one that has none (Mono gives 0 for new bitmaps and for files
        /// without it) counts as the usual 96 dpi.
        /// </summary>
        internal static float Dpi(float resolution)
        {
            return resolution > 0 ? resolution : 96;
        }

        private static int ToPixels(decimal value, int size, float dpi, bool pixels, bool percentage, bool inches, bool cm, bool points)
        {
            double v = (double)value;
            if (percentage) v = size * v / 100;
            else if (inches) v = v * dpi;
            else if (cm) v = v * dpi / 2.54;
            else if (points) v = v * dpi / 72;
            return (int)Math.Round(v);
        }
    }
}
