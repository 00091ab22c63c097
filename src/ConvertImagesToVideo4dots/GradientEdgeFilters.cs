using System;
using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Gradient-based edge detection. Per channel the gradient is |horizontal| + |vertical|
    /// central difference (first derivative) or second difference (second derivative); a pixel is
    /// an edge where the mean of the three channel gradients exceeds threshold. EdgeDetectMono
    /// paints edges white on black; EdgeDetectGradient paints each edge channel's gradient times
    /// its factor on black; Sharpen adds gradient times factor to the picture at edges;
    /// SharpenGradient puts gradient times factor in place of the picture at edges.
    /// </summary>
    public static class GradientEdgeFilters
    {
        public enum EdgeFilterType
        {
            None,
            EdgeDetectMono,
            EdgeDetectGradient,
            Sharpen,
            SharpenGradient
        }

        public enum DerivativeLevel
        {
            FirstDerivative = 1,
            SecondDerivative = 2
        }

        public static Bitmap GradientBasedEdgeDetectionFilter(Bitmap b, EdgeFilterType filterType, DerivativeLevel level, float redFactor, float greenFactor, float blueFactor, byte threshold)
        {
            double[,] kx = level == DerivativeLevel.FirstDerivative
                ? new double[,] { { 0, 0, 0 }, { -1, 0, 1 }, { 0, 0, 0 } }
                : new double[,] { { 0, 0, 0 }, { 1, -2, 1 }, { 0, 0, 0 } };
            byte[] px = Convolution.GetPixels(b);
            double[] gx = Convolution.Convolve(px, b.Width, b.Height, kx, 1, 0);
            double[] gy = Convolution.Convolve(px, b.Width, b.Height, CompassEdgeFilters.Rotate90(kx), 1, 0);
            double[] factors = { blueFactor, greenFactor, redFactor };
            double[] result = new double[px.Length];
            for (int p = 0; p < px.Length; p += 4)
            {
                double mean = 0;
                for (int c = 0; c < 3; c++) mean += (Math.Abs(gx[p + c]) + Math.Abs(gy[p + c])) / 3;
                bool edge = mean > threshold;
                for (int c = 0; c < 3; c++)
                {
                    double g = (Math.Abs(gx[p + c]) + Math.Abs(gy[p + c])) * factors[c];
                    if (filterType == EdgeFilterType.EdgeDetectMono) result[p + c] = edge ? 255 : 0;
                    else if (filterType == EdgeFilterType.EdgeDetectGradient) result[p + c] = edge ? g : 0;
                    else if (filterType == EdgeFilterType.Sharpen) result[p + c] = edge ? px[p + c] + g : px[p + c];
                    else if (filterType == EdgeFilterType.SharpenGradient) result[p + c] = edge ? g : px[p + c];
                    else result[p + c] = px[p + c];
                }
            }
            return Convolution.ToBitmap(Convolution.ToBytes(result, px), b.Width, b.Height);
        }
    }
}
