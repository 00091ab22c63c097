using System;
using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>Noise removal: each of blue, green and red becomes the median of its matrixSize square.</summary>
    public static class MedianFilters
    {
        public static Bitmap MedianFilter(Bitmap b, int matrixSize)
        {
            int w = b.Width, h = b.Height, half = matrixSize / 2, middle = matrixSize * matrixSize / 2;
            byte[] px = Convolution.GetPixels(b);
            byte[] result = (byte[])px.Clone();
            int[,] hist = new int[3, 256];
            for (int y = 0; y < h; y++)
            {
                // The window's histogram per channel slides along the row: the column that leaves
                // is taken out and the one that enters is added. Edge pixels repeat beyond the picture.
                Array.Clear(hist, 0, hist.Length);
                for (int dx = -half; dx <= half; dx++) Column(px, w, h, dx, y, half, hist, 1);
                for (int x = 0; x < w; x++)
                {
                    if (x > 0)
                    {
                        Column(px, w, h, x - half - 1, y, half, hist, -1);
                        Column(px, w, h, x + half, y, half, hist, 1);
                    }
                    for (int c = 0; c < 3; c++)
                    {
                        int v = 0, seen = hist[c, 0];
                        while (seen <= middle) seen += hist[c, ++v];
                        result[(y * w + x) * 4 + c] = (byte)v;
                    }
                }
            }
            return Convolution.ToBitmap(result, w, h);
        }

        private static void Column(byte[] px, int w, int h, int x, int y, int half, int[,] hist, int add)
        {
            x = Math.Min(Math.Max(x, 0), w - 1);
            for (int dy = -half; dy <= half; dy++)
            {
                int i = (Math.Min(Math.Max(y + dy, 0), h - 1) * w + x) * 4;
                hist[0, px[i]] += add; hist[1, px[i + 1]] += add; hist[2, px[i + 2]] += add;
            }
        }
    }
}
