using System;
using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Difference of Gaussians: the picture smoothed by a 3x3 Gaussian minus the picture smoothed
    /// by a 5x5 Gaussian (Type1: sigma about 1, Type2: sigma about 1.4). The absolute difference is
    /// stretched so its largest value becomes 255; a threshold above 0 then makes it black and white
    /// (at or above: white), and invert turns it into its negative.
    /// </summary>
    public static class DifferenceOfGaussiansFilters
    {
        private static readonly double[,] Gaussian5x5Sigma14 = {
            { 2,  4,  5,  4, 2 },
            { 4,  9, 12,  9, 4 },
            { 5, 12, 15, 12, 5 },
            { 4,  9, 12,  9, 4 },
            { 2,  4,  5,  4, 2 } };

        public static Bitmap DifferenceOfGaussians3x5Type1(Bitmap b, bool grayscale, bool invert, byte threshold)
        {
            Gaussian5x5BlurFilter g5 = new Gaussian5x5BlurFilter();
            return Difference(b, grayscale, invert, threshold, g5.Matrix, g5.Factor);
        }

        public static Bitmap DifferenceOfGaussians3x5Type2(Bitmap b, bool grayscale, bool invert, byte threshold)
        {
            return Difference(b, grayscale, invert, threshold, Gaussian5x5Sigma14, 1.0 / 159);
        }

        private static Bitmap Difference(Bitmap b, bool grayscale, bool invert, byte threshold, double[,] g5, double g5Factor)
        {
            Gaussian3x3BlurFilter g3 = new Gaussian3x3BlurFilter();
            byte[] px = Convolution.GetPixels(b, grayscale);
            double[] d = Convolution.Convolve(px, b.Width, b.Height, g3.Matrix, g3.Factor, 0);
            double[] wide = Convolution.Convolve(px, b.Width, b.Height, g5, g5Factor, 0);
            double max = 0;
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = Math.Abs(d[i] - wide[i]);
                if (i % 4 != 3) max = Math.Max(max, d[i]);
            }
            for (int i = 0; i < d.Length; i++)
            {
                double v = max > 0 ? d[i] * 255 / max : 0;
                if (threshold > 0) v = v >= threshold ? 255 : 0;
                d[i] = invert ? 255 - v : v;
            }
            return Convolution.ToBitmap(Convolution.ToBytes(d, px), b.Width, b.Height);
        }
    }
}
