using System;
using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Compass edge detection: a base kernel turned to 4 directions (quarter turns) or 8 (eighth
    /// turns, 3x3 only); each channel takes the strongest response. Kernels whose positive weights
    /// add up to more than 4 are scaled down to that (Sobel 3x3's) strength.
    /// </summary>
    public static class CompassEdgeFilters
    {
        public enum CompassEdgeDetectionType
        {
            Sobel3x3x4,
            Sobel3x3x8,
            Sobel5x5x4,
            Prewitt3x3x4,
            Prewitt3x3x8,
            Prewitt5x5x4,
            Scharr3x3x4,
            Scharr3x3x8,
            Scharr5x5x4,
            Kirsch3x3x4,
            Kirsch3x3x8,
            Isotropic3x3x4,
            Isotropic3x3x8
        }

        public static Bitmap CompassEdgeDetectionFilter(Bitmap b, CompassEdgeDetectionType type)
        {
            double[,] k = BaseKernel(type);
            bool eight = type.ToString().EndsWith("x8");
            double[][,] kernels = new double[eight ? 8 : 4][,];
            for (int i = 0; i < kernels.Length; i++)
                kernels[i] = i == 0 ? k : eight ? Rotate45(kernels[i - 1]) : Rotate90(kernels[i - 1]);

            double positive = 0;
            foreach (double v in k) positive += Math.Max(v, 0);
            byte[] px = Convolution.GetPixels(b);
            return Convolution.ToBitmap(Convolution.MaxResponse(px, b.Width, b.Height, kernels, Math.Min(1, 4 / positive)), b.Width, b.Height);
        }

        // North-facing kernels (top row positive).
        private static double[,] BaseKernel(CompassEdgeDetectionType type)
        {
            double r2 = Math.Sqrt(2);
            switch (type)
            {
                case CompassEdgeDetectionType.Sobel3x3x4:
                case CompassEdgeDetectionType.Sobel3x3x8:
                    return Rows(new double[] { 1, 2, 1 }, new double[] { 1, 0, -1 });
                case CompassEdgeDetectionType.Sobel5x5x4:
                    return Rows(new double[] { 1, 4, 6, 4, 1 }, new double[] { 2, 1, 0, -1, -2 });
                case CompassEdgeDetectionType.Prewitt3x3x4:
                case CompassEdgeDetectionType.Prewitt3x3x8:
                    return Rows(new double[] { 1, 1, 1 }, new double[] { 1, 0, -1 });
                case CompassEdgeDetectionType.Prewitt5x5x4:
                    return Rows(new double[] { 1, 1, 1, 1, 1 }, new double[] { 2, 1, 0, -1, -2 });
                case CompassEdgeDetectionType.Scharr3x3x4:
                case CompassEdgeDetectionType.Scharr3x3x8:
                    return Rows(new double[] { 3, 10, 3 }, new double[] { 1, 0, -1 });
                case CompassEdgeDetectionType.Scharr5x5x4:
                    return Rows(new double[] { 3, 16, 26, 16, 3 }, new double[] { 2, 1, 0, -1, -2 });
                case CompassEdgeDetectionType.Isotropic3x3x4:
                case CompassEdgeDetectionType.Isotropic3x3x8:
                    return Rows(new double[] { 1, r2, 1 }, new double[] { 1, 0, -1 });
                default:
                    return new double[,] { { 5, 5, 5 }, { -3, 0, -3 }, { -3, -3, -3 } };
            }
        }

        // Smoothing along the row times derivative down the column. At 5x5 Prewitt's smoothing stays
        // flat; Sobel's and Scharr's take one more [1 2 1] step ([3 10 3] * [1 2 1] = [3 16 26 16 3]).
        private static double[,] Rows(double[] smooth, double[] derivative)
        {
            double[,] k = new double[derivative.Length, smooth.Length];
            for (int r = 0; r < derivative.Length; r++)
                for (int c = 0; c < smooth.Length; c++) k[r, c] = derivative[r] * smooth[c];
            return k;
        }

        /// <summary>The kernel turned a quarter clockwise.</summary>
        internal static double[,] Rotate90(double[,] k)
        {
            int n = k.GetLength(0);
            double[,] r = new double[n, n];
            for (int row = 0; row < n; row++)
                for (int col = 0; col < n; col++) r[col, n - 1 - row] = k[row, col];
            return r;
        }

        // A 3x3 kernel turned an eighth clockwise: the ring of eight outer weights moves one place.
        private static double[,] Rotate45(double[,] k)
        {
            int[] rows = { 0, 0, 0, 1, 2, 2, 2, 1 }, cols = { 0, 1, 2, 2, 2, 1, 0, 0 };
            double[,] r = (double[,])k.Clone();
            for (int i = 0; i < 8; i++) r[rows[(i + 1) % 8], cols[(i + 1) % 8]] = k[rows[i], cols[i]];
            return r;
        }
    }
}
