using System;
using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Edge detection by Laplacian (second derivative) and by gradient kernel pairs (Sobel, Kirsch,
    /// Prewitt: magnitude of the horizontal and vertical responses). grayscale works on the
    /// picture's grayscale version; the "Of Gaussian" filters smooth a grayscale picture first, and
    /// Filter2 does the two steps the other way around.
    /// </summary>
    public static class EdgeDetectionFilters
    {
        private static readonly double[,] Laplacian3x3 = {
            { -1, -1, -1 },
            { -1,  8, -1 },
            { -1, -1, -1 } };

        private static readonly double[,] Laplacian5x5 = {
            { -1, -1, -1, -1, -1 },
            { -1, -1, -1, -1, -1 },
            { -1, -1, 24, -1, -1 },
            { -1, -1, -1, -1, -1 },
            { -1, -1, -1, -1, -1 } };

        private static readonly double[,] LaplacianOfGaussian = {
            {  0,  0, -1,  0,  0 },
            {  0, -1, -2, -1,  0 },
            { -1, -2, 16, -2, -1 },
            {  0, -1, -2, -1,  0 },
            {  0,  0, -1,  0,  0 } };

        private static readonly double[,] SobelX = {
            { -1, 0, 1 },
            { -2, 0, 2 },
            { -1, 0, 1 } };

        private static readonly double[,] KirschX = {
            { -3, -3, 5 },
            { -3,  0, 5 },
            { -3, -3, 5 } };

        private static readonly double[,] PrewittX = {
            { -1, 0, 1 },
            { -1, 0, 1 },
            { -1, 0, 1 } };

        public static Bitmap Laplacian3x3Filter(Bitmap b, bool grayscale)
        {
            return Steps(b, grayscale, Laplacian3x3);
        }

        public static Bitmap Laplacian3x3OfGaussian3x3Filter(Bitmap b)
        {
            return Steps(b, true, new Gaussian3x3BlurFilter().Matrix, Laplacian3x3);
        }

        public static Bitmap Laplacian3x3OfGaussian5x5Filter1(Bitmap b)
        {
            return Steps(b, true, new Gaussian5x5BlurFilter().Matrix, Laplacian3x3);
        }

        public static Bitmap Laplacian3x3OfGaussian5x5Filter2(Bitmap b)
        {
            return Steps(b, true, Laplacian3x3, new Gaussian5x5BlurFilter().Matrix);
        }

        public static Bitmap Laplacian5x5Filter(Bitmap b, bool grayscale)
        {
            return Steps(b, grayscale, Laplacian5x5);
        }

        public static Bitmap Laplacian5x5OfGaussian3x3Filter(Bitmap b)
        {
            return Steps(b, true, new Gaussian3x3BlurFilter().Matrix, Laplacian5x5);
        }

        public static Bitmap Laplacian5x5OfGaussian5x5Filter1(Bitmap b)
        {
            return Steps(b, true, new Gaussian5x5BlurFilter().Matrix, Laplacian5x5);
        }

        public static Bitmap Laplacian5x5OfGaussian5x5Filter2(Bitmap b)
        {
            return Steps(b, true, Laplacian5x5, new Gaussian5x5BlurFilter().Matrix);
        }

        public static Bitmap LaplacianOfGaussianFilter(Bitmap b)
        {
            return Steps(b, true, LaplacianOfGaussian);
        }

        public static Bitmap Sobel3x3Filter(Bitmap b, bool grayscale)
        {
            return Magnitude(b, grayscale, SobelX);
        }

        public static Bitmap KirschFilter(Bitmap b, bool grayscale)
        {
            return Magnitude(b, grayscale, KirschX);
        }

        public static Bitmap PrewittFilter(Bitmap b, bool grayscale)
        {
            return Magnitude(b, grayscale, PrewittX);
        }

        // Each kernel in turn makes a picture (0..255) that the next one filters. A kernel whose
        // weights add up to more than zero (the smoothing ones) is divided by that sum.
        private static Bitmap Steps(Bitmap b, bool grayscale, params double[][,] kernels)
        {
            byte[] px = Convolution.GetPixels(b, grayscale);
            foreach (double[,] k in kernels)
            {
                double sum = 0;
                foreach (double v in k) sum += v;
                px = Convolution.ToBytes(Convolution.Convolve(px, b.Width, b.Height, k, sum > 0 ? 1 / sum : 1, 0), px);
            }
            return Convolution.ToBitmap(px, b.Width, b.Height);
        }

        // sqrt(gx * gx + gy * gy), gy from the kernel turned a quarter.
        private static Bitmap Magnitude(Bitmap b, bool grayscale, double[,] kx)
        {
            byte[] px = Convolution.GetPixels(b, grayscale);
            double[] gx = Convolution.Convolve(px, b.Width, b.Height, kx, 1, 0);
            double[] gy = Convolution.Convolve(px, b.Width, b.Height, CompassEdgeFilters.Rotate90(kx), 1, 0);
            for (int i = 0; i < gx.Length; i++) gx[i] = Math.Sqrt(gx[i] * gx[i] + gy[i] * gy[i]);
            return Convolution.ToBitmap(Convolution.ToBytes(gx, px), b.Width, b.Height);
        }
    }
}
