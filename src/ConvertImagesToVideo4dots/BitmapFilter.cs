using System;
using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Filters that change the bitmap they are given. The kernel ones go through
    /// Convolution.Convolve; the displacement ones (RandomJitter to Water) move each pixel's source
    /// position, and bSmoothing mixes the four source pixels around that position instead of taking
    /// the nearest one.
    /// </summary>
    public static class BitmapFilter
    {
        private delegate PointF Source(int x, int y);

        public static bool Smooth(Bitmap b, int nWeight)
        {
            return Kernel(b, new double[,] { { 1, 1, 1 }, { 1, nWeight, 1 }, { 1, 1, 1 } }, 1.0 / (nWeight + 8), 0);
        }

        public static bool MeanRemoval(Bitmap b, int nWeight)
        {
            return Kernel(b, new double[,] { { -1, -1, -1 }, { -1, nWeight, -1 }, { -1, -1, -1 } }, 1.0 / (nWeight - 8), 0);
        }

        // Brightness change from the row above to the row below, around middle grey.
        public static bool EdgeDetectQuick(Bitmap b)
        {
            return Kernel(b, new double[,] { { -1, -1, -1 }, { 0, 0, 0 }, { 1, 1, 1 } }, 1, 127);
        }

        // Horizontal edges: the strength of the vertical (Sobel) gradient.
        public static bool EdgeDetectHorizontal(Bitmap b)
        {
            return Strongest(b, 0, new double[,] { { -1, -2, -1 }, { 0, 0, 0 }, { 1, 2, 1 } });
        }

        public static bool EdgeDetectVertical(Bitmap b)
        {
            return Strongest(b, 0, new double[,] { { -1, 0, 1 }, { -2, 0, 2 }, { -1, 0, 1 } });
        }

        // The largest difference between the pixel and one of its eight neighbours.
        public static bool EdgeDetectHomogenity(Bitmap b, byte nThreshold)
        {
            double[][,] kernels = new double[8][,];
            for (int i = 0; i < 8; i++)
            {
                kernels[i] = new double[3, 3];
                kernels[i][1, 1] = 1;
                kernels[i][(i + (i > 3 ? 1 : 0)) / 3, (i + (i > 3 ? 1 : 0)) % 3] = -1;
            }
            return Strongest(b, nThreshold, kernels);
        }

        // The largest difference between two opposite neighbours of the pixel.
        public static bool EdgeDetectDifference(Bitmap b, byte nThreshold)
        {
            return Strongest(b, nThreshold, OppositePairs());
        }

        // Where the difference edge exceeds nThreshold, the pixel is raised to the edge strength.
        public static bool EdgeEnhance(Bitmap b, byte nThreshold)
        {
            byte[] px = Convolution.GetPixels(b);
            byte[] edge = Convolution.MaxResponse(px, b.Width, b.Height, OppositePairs(), 1);
            for (int i = 0; i < px.Length; i++)
                if (i % 4 != 3 && edge[i] > nThreshold) px[i] = Math.Max(px[i], edge[i]);
            Convolution.SetPixels(b, px);
            return true;
        }

        // Each pixel comes from a random place up to nDegree / 2 pixels away.
        public static bool RandomJitter(Bitmap b, short nDegree)
        {
            Random random = new Random();
            int half = nDegree / 2;
            return Displace(b, false, (x, y) => new PointF(x + random.Next(-half, half + 1), y + random.Next(-half, half + 1)));
        }

        // The picture turns about its centre by fDegree radians per pixel of distance.
        public static bool Swirl(Bitmap b, double fDegree, bool bClockwise)
        {
            double turn = bClockwise ? -fDegree : fDegree;
            return Polar(b, false, (r, a, radius) => new double[] { r, a + turn * r });
        }

        // The inscribed circle bulges like a ball: distances from the centre are read on the arc.
        public static bool Sphere(Bitmap b, bool bSmoothing)
        {
            return Polar(b, bSmoothing, (r, a, radius) => new double[] { r < radius ? radius * Math.Asin(r / radius) * 2 / Math.PI : r, a });
        }

        // The distance from the centre is read at factor * sqrt(distance).
        public static bool TimeWarp(Bitmap b, byte factor, bool bSmoothing)
        {
            return Polar(b, bSmoothing, (r, a, radius) => new double[] { factor * Math.Sqrt(r), a });
        }

        // The anticlockwise swirl with a turn of fDegree radians per pixel of distance, far beyond
        // what the pixel grid can show, so nearest-pixel sampling leaves moire rings.
        public static bool Moire(Bitmap b, double fDegree)
        {
            return Swirl(b, fDegree, false);
        }

        // Ripples: pixels shift up to nWave pixels along sine waves 128 pixels long.
        public static bool Water(Bitmap b, short nWave, bool bSmoothing)
        {
            return Displace(b, bSmoothing, (x, y) => new PointF(
                (float)(x + nWave * Math.Sin(2 * Math.PI * y / 128)), (float)(y + nWave * Math.Cos(2 * Math.PI * x / 128))));
        }

        // Squares of pixel x pixel take their average colour; bGrid draws black lines between them.
        public static bool Pixelate(Bitmap b, short pixel, bool bGrid)
        {
            int w = b.Width, h = b.Height;
            byte[] px = Convolution.GetPixels(b);
            for (int by = 0; by < h; by += pixel)
            {
                for (int bx = 0; bx < w; bx += pixel)
                {
                    int[] sum = new int[3];
                    int count = 0;
                    for (int y = by; y < Math.Min(by + pixel, h); y++)
                        for (int x = bx; x < Math.Min(bx + pixel, w); x++, count++)
                            for (int c = 0; c < 3; c++) sum[c] += px[(y * w + x) * 4 + c];
                    for (int y = by; y < Math.Min(by + pixel, h); y++)
                        for (int x = bx; x < Math.Min(bx + pixel, w); x++)
                            for (int c = 0; c < 3; c++)
                                px[(y * w + x) * 4 + c] = (byte)(bGrid && (x == bx || y == by) ? 0 : sum[c] / count);
                }
            }
            Convolution.SetPixels(b, px);
            return true;
        }

        private static bool Kernel(Bitmap b, double[,] m, double factor, double bias)
        {
            byte[] px = Convolution.GetPixels(b);
            Convolution.SetPixels(b, Convolution.ToBytes(Convolution.Convolve(px, b.Width, b.Height, m, factor, bias), px));
            return true;
        }

        // The strongest absolute response of the kernels; values below nThreshold become 0.
        private static bool Strongest(Bitmap b, byte nThreshold, params double[][,] kernels)
        {
            byte[] px = Convolution.GetPixels(b);
            byte[] edge = Convolution.MaxResponse(px, b.Width, b.Height, kernels, 1);
            for (int i = 0; i < edge.Length; i++)
                if (i % 4 != 3 && edge[i] < nThreshold) edge[i] = 0;
            Convolution.SetPixels(b, edge);
            return true;
        }

        // Kernels of +1 and -1 on the four pairs of opposite neighbours.
        private static double[][,] OppositePairs()
        {
            double[][,] kernels = new double[4][,];
            for (int i = 0; i < 4; i++)
            {
                kernels[i] = new double[3, 3];
                kernels[i][i / 3, i % 3] = 1;
                kernels[i][2 - i / 3, 2 - i % 3] = -1;
            }
            return kernels;
        }

        // Displacement in polar form about the centre: map gets (distance, angle, half the smaller
        // side) and gives the source's (distance, angle).
        private static bool Polar(Bitmap b, bool smoothing, Func<double, double, double, double[]> map)
        {
            double cx = b.Width / 2.0, cy = b.Height / 2.0, radius = Math.Min(cx, cy);
            return Displace(b, smoothing, (x, y) =>
            {
                double dx = x - cx, dy = y - cy;
                double[] s = map(Math.Sqrt(dx * dx + dy * dy), Math.Atan2(dy, dx), radius);
                return new PointF((float)(cx + s[0] * Math.Cos(s[1])), (float)(cy + s[0] * Math.Sin(s[1])));
            });
        }

        // Every pixel takes the colour at source(x, y); positions beyond the picture take its edge.
        private static bool Displace(Bitmap b, bool smoothing, Source source)
        {
            int w = b.Width, h = b.Height;
            byte[] px = Convolution.GetPixels(b);
            byte[] result = new byte[px.Length];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    PointF s = source(x, y);
                    double sx = Math.Min(Math.Max(s.X, 0), w - 1), sy = Math.Min(Math.Max(s.Y, 0), h - 1);
                    int o = (y * w + x) * 4;
                    if (!smoothing)
                    {
                        Array.Copy(px, ((int)Math.Round(sy) * w + (int)Math.Round(sx)) * 4, result, o, 4);
                        continue;
                    }
                    int x0 = (int)sx, y0 = (int)sy, x1 = Math.Min(x0 + 1, w - 1), y1 = Math.Min(y0 + 1, h - 1);
                    double fx = sx - x0, fy = sy - y0;
                    for (int c = 0; c < 4; c++)
                    {
                        double top = px[(y0 * w + x0) * 4 + c] * (1 - fx) + px[(y0 * w + x1) * 4 + c] * fx;
                        double bottom = px[(y1 * w + x0) * 4 + c] * (1 - fx) + px[(y1 * w + x1) * 4 + c] * fx;
                        result[o + c] = Convolution.ToByte(top * (1 - fy) + bottom * fy);
                    }
                }
            }
            Convolution.SetPixels(b, result);
            return true;
        }
    }
}
