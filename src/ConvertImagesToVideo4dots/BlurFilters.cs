using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Blurs: MeanNxN averages the NxN square; MotionBlurNxN averages the N pixels of the
    /// horizontal line through the pixel, At45Degrees of the rising diagonal (bottom left to top
    /// right), At135Degrees of the falling one.
    /// </summary>
    public static class BlurFilters
    {
        public enum BlurType
        {
            Mean3x3,
            Mean5x5,
            Mean7x7,
            Mean9x9,
            MotionBlur5x5,
            MotionBlur5x5At45Degrees,
            MotionBlur5x5At135Degrees,
            MotionBlur7x7,
            MotionBlur7x7At45Degrees,
            MotionBlur9x9,
            MotionBlur9x9At45Degrees,
            MotionBlur9x9At135Degrees
        }

        public static Bitmap ImageBlurFilter(Bitmap b, BlurType blurType)
        {
            // The size is the digit before the first 'x' of the name.
            string name = blurType.ToString();
            int n = name[name.IndexOf('x') - 1] - '0';
            double[,] k = new double[n, n];
            int count = 0;
            for (int row = 0; row < n; row++)
            {
                for (int col = 0; col < n; col++)
                {
                    bool on = name.StartsWith("Mean") ? true
                        : name.EndsWith("At45Degrees") ? row + col == n - 1
                        : name.EndsWith("At135Degrees") ? row == col
                        : row == n / 2;
                    if (on) { k[row, col] = 1; count++; }
                }
            }
            byte[] px = Convolution.GetPixels(b);
            return Convolution.ToBitmap(Convolution.ToBytes(Convolution.Convolve(px, b.Width, b.Height, k, 1.0 / count, 0), px), b.Width, b.Height);
        }
    }
}
