using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Licensing
{
    /// <summary>
    /// Draws a watermark picture onto a picture.
    /// </summary>
    internal static class Watermark
    {
        /// <param name="position">0..8: top-left, top-centre, top-right, middle-left, centre, middle-right, bottom-left, bottom-centre, bottom-right.</param>
        /// <param name="size">Watermark width in percent of the picture's width (its height follows in proportion).</param>
        /// <param name="opacity">0 (invisible) .. 100 (opaque).</param>
        /// <param name="x">Distance from the left or right edge the watermark is placed at (a shift to the right when centred).</param>
        /// <param name="y">Distance from the top or bottom edge (a shift down when centred).</param>
        public static Bitmap CreateWatermark(Bitmap bmp, int position, int size, int opacity, int x, int y, Image watermarkImage)
        {
            int w = Math.Max(1, bmp.Width * size / 100);
            int h = Math.Max(1, w * watermarkImage.Height / watermarkImage.Width);
            int column = position % 3, row = position / 3;
            int left = column == 0 ? x : column == 1 ? (bmp.Width - w) / 2 + x : bmp.Width - w - x;
            int top = row == 0 ? y : row == 1 ? (bmp.Height - h) / 2 + y : bmp.Height - h - y;

            Bitmap result = new Bitmap(bmp);
            using (Graphics g = Graphics.FromImage(result))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = opacity / 100f;
                attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                g.DrawImage(watermarkImage, new Rectangle(left, top, w, h), 0, 0, watermarkImage.Width, watermarkImage.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }
    }
}
