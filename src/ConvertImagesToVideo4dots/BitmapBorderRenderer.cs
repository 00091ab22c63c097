using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Puts up to three borders around a picture: A outermost, then B, then C next to the picture.
    /// A width of 0 leaves its border out. The picture keeps its pixels; the result is larger by
    /// twice the sum of the widths each way.
    /// </summary>
    public static class BitmapBorderRenderer
    {
        /// <param name="gradient">The borders are filled with one gradient from colorGrA to colorGrB instead of their own colours.</param>
        /// <param name="ellipse">The picture is shown inside an ellipse; the corners outside it get the inner border's fill.</param>
        public static Bitmap RenderBorder(Bitmap bmp, bool style1, bool style2, bool style3,
            Color colorA, Color colorB, Color colorC, int widthA, int widthB, int widthC,
            bool gradient, Color colorGrA, Color colorGrB, bool ellipse)
        {
            int total = widthA + widthB + widthC;
            Bitmap result = new Bitmap(bmp.Width + 2 * total, bmp.Height + 2 * total);
            using (Graphics g = Graphics.FromImage(result))
            {
                Rectangle all = new Rectangle(0, 0, result.Width, result.Height);
                Brush fillA, fillB, fillC;
                if (gradient)
                    fillA = fillB = fillC = new LinearGradientBrush(all, colorGrA, colorGrB, LinearGradientMode.ForwardDiagonal);
                else
                {
                    fillA = new SolidBrush(colorA);
                    fillB = new SolidBrush(colorB);
                    fillC = new SolidBrush(colorC);
                }
                // Each band is filled over the whole area inside the previous one; the next band
                // and finally the picture cover its middle.
                Brush inner = null;
                int inset = 0;
                foreach (var band in new[] { Tuple.Create(widthA, fillA), Tuple.Create(widthB, fillB), Tuple.Create(widthC, fillC) })
                {
                    if (band.Item1 <= 0) continue;
                    g.FillRectangle(band.Item2, inset, inset, result.Width - 2 * inset, result.Height - 2 * inset);
                    inner = band.Item2;
                    inset += band.Item1;
                }

                Rectangle picture = new Rectangle(total, total, bmp.Width, bmp.Height);
                if (ellipse)
                {
                    if (inner != null) g.FillRectangle(inner, picture);
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        path.AddEllipse(picture);
                        g.SetClip(path);
                        g.DrawImage(bmp, picture);
                        g.ResetClip();
                    }
                }
                else
                    g.DrawImage(bmp, picture);

                fillA.Dispose();
                fillB.Dispose();
                fillC.Dispose();
            }
            return result;
        }
    }
}
