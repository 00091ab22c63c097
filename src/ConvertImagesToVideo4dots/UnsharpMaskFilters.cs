/*
 * Sharpens a bitmap by unsharp masking with one of four blurs. Each public method picks a blur
 * filter and hands it to Unsharp, which blurs the pixel bytes with Convolution and pushes every
 * byte away from its blurred value by the factor.
 */
using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>Unsharp masking: picture + factor * (picture - blurred picture).</summary>
    public static class UnsharpMaskFilters
    {
        public static Bitmap UnsharpGaussian3x3(Bitmap b, float factor)
        {
            return Unsharp(b, new Gaussian3x3BlurFilter(), factor);
        }

        public static Bitmap UnsharpGaussian5x5(Bitmap b, float factor)
        {
            return Unsharp(b, new Gaussian5x5BlurFilter(), factor);
        }

        public static Bitmap UnsharpMean3x3(Bitmap b, float factor)
        {
            return Unsharp(b, new Blur3x3Filter(), factor);
        }

        public static Bitmap UnsharpMean5x5(Bitmap b, float factor)
        {
            return Unsharp(b, new Blur5x5Filter(), factor);
        }

        private static Bitmap Unsharp(Bitmap b, ConvolutionFilterBase blur, float factor)
        {
            byte[] px = Convolution.GetPixels(b);
            double[] v = Convolution.Convolve(px, b.Width, b.Height, blur.Matrix, blur.Factor, blur.Bias);
            // Example with factor 0.5: a byte of 200 whose blurred value is 180 becomes 200 + 0.5
            // * 20 = 210; with factor 0 every value equals the original byte.
            for (int i = 0; i < v.Length; i++) v[i] = px[i] + factor * (px[i] - v[i]);
            return Convolution.ToBitmap(Convolution.ToBytes(v, px), b.Width, b.Height);
        }
    }
}
