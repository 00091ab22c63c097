using System;
using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Grey-level morphology on a matrixSize square, per chosen channel: dilation takes the
    /// largest value of the square, erosion the smallest; opening is erosion then dilation,
    /// closing dilation then erosion. Channels not chosen keep their values.
    /// </summary>
    public static class MorphologyFilters
    {
        public enum MorphologyType
        {
            Dilation,
            Erosion
        }

        public static Bitmap DilateAndErodeFilter(Bitmap b, int matrixSize, MorphologyType type, bool applyBlue, bool applyGreen, bool applyRed)
        {
            bool[] apply = { applyBlue, applyGreen, applyRed };
            return Convolution.ToBitmap(Morph(Convolution.GetPixels(b), b.Width, b.Height, matrixSize, type, apply), b.Width, b.Height);
        }

        public static Bitmap OpenMorphologyFilter(Bitmap b, int matrixSize, bool applyBlue, bool applyGreen, bool applyRed)
        {
            bool[] apply = { applyBlue, applyGreen, applyRed };
            byte[] px = Morph(Convolution.GetPixels(b), b.Width, b.Height, matrixSize, MorphologyType.Erosion, apply);
            return Convolution.ToBitmap(Morph(px, b.Width, b.Height, matrixSize, MorphologyType.Dilation, apply), b.Width, b.Height);
        }

        public static Bitmap CloseMorphologyFilter(Bitmap b, int matrixSize, bool applyBlue, bool applyGreen, bool applyRed)
        {
            bool[] apply = { applyBlue, applyGreen, applyRed };
            byte[] px = Morph(Convolution.GetPixels(b), b.Width, b.Height, matrixSize, MorphologyType.Dilation, apply);
            return Convolution.ToBitmap(Morph(px, b.Width, b.Height, matrixSize, MorphologyType.Erosion, apply), b.Width, b.Height);
        }

        // A square's maximum (minimum) is the maximum of the row maxima, so the square is done as
        // a row pass and then a column pass; the square stops at the picture's edges.
        private static byte[] Morph(byte[] px, int w, int h, int matrixSize, MorphologyType type, bool[] apply)
        {
            return Pass(Pass(px, w, h, matrixSize / 2, 4, w, type, apply), w, h, matrixSize / 2, 4 * w, h, type, apply);
        }

        private static byte[] Pass(byte[] px, int w, int h, int half, int step, int length, MorphologyType type, bool[] apply)
        {
            byte[] result = (byte[])px.Clone();
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int o = (y * w + x) * 4;
                    int pos = step == 4 ? x : y;
                    for (int c = 0; c < 3; c++)
                    {
                        if (!apply[c]) continue;
                        byte v = px[o + c];
                        for (int d = Math.Max(-half, -pos); d <= half && pos + d < length; d++)
                        {
                            byte n = px[o + c + d * step];
                            v = type == MorphologyType.Dilation ? Math.Max(v, n) : Math.Min(v, n);
                        }
                        result[o + c] = v;
                    }
                }
            }
            return result;
        }
    }
}
