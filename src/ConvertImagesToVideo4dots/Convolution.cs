using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Kernel filtering. Convolve is the one convolution routine of every kernel-based effect; the
    /// pixel helpers beside it move a picture to and from 32 bpp bytes (blue, green, red, alpha).
    /// </summary>
    public static class Convolution
    {
        public static Bitmap ConvolutionFilter<T>(Bitmap b, T filter) where T : ConvolutionFilterBase
        {
            byte[] px = GetPixels(b);
            return ToBitmap(ToBytes(Convolve(px, b.Width, b.Height, filter.Matrix, filter.Factor, filter.Bias), px), b.Width, b.Height);
        }

        /// <summary>
        /// For every pixel and each of blue, green and red: factor * (sum of the neighbours weighted
        /// by m[row, column], centred on the pixel) + bias, not yet limited to 0..255. Neighbours
        /// beyond the picture repeat its edge pixels. Alpha is not filtered.
        /// </summary>
        internal static double[] Convolve(byte[] px, int w, int h, double[,] m, double factor, double bias)
        {
            int rows = m.GetLength(0), cols = m.GetLength(1), pw = w + cols - 1;
            // The picture with its edge pixels repeated around it, so the sums need no bounds: each
            // row is copied whole, then its first and last pixels fill the sides.
            byte[] pad = new byte[pw * (h + rows - 1) * 4];
            for (int y = 0; y < h + rows - 1; y++)
            {
                int src = Math.Min(Math.Max(y - rows / 2, 0), h - 1) * w * 4, row = y * pw * 4;
                Buffer.BlockCopy(px, src, pad, row + cols / 2 * 4, w * 4);
                for (int x = 0; x < cols / 2; x++) Buffer.BlockCopy(px, src, pad, row + x * 4, 4);
                for (int x = cols / 2 + w; x < pw; x++) Buffer.BlockCopy(px, src + (w - 1) * 4, pad, row + x * 4, 4);
            }
            // The kernel's non-zero weights and where their pixels lie from the window's corner.
            double[] weights = new double[m.Length];
            int[] offsets = new int[m.Length];
            int taps = 0;
            for (int ky = 0; ky < rows; ky++)
                for (int kx = 0; kx < cols; kx++)
                    if (m[ky, kx] != 0) { weights[taps] = m[ky, kx]; offsets[taps++] = (ky * pw + kx) * 4; }

            double[] result = new double[px.Length];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    double sb = 0, sg = 0, sr = 0;
                    int corner = (y * pw + x) * 4;
                    for (int t = 0; t < taps; t++)
                    {
                        int i = corner + offsets[t];
                        double k = weights[t];
                        sb += pad[i] * k; sg += pad[i + 1] * k; sr += pad[i + 2] * k;
                    }
                    int o = (y * w + x) * 4;
                    result[o] = sb * factor + bias;
                    result[o + 1] = sg * factor + bias;
                    result[o + 2] = sr * factor + bias;
                }
            }
            return result;
        }

        /// <summary>Colour values limited to 0..255; alpha is taken from the source pixels.</summary>
        internal static byte[] ToBytes(double[] values, byte[] source)
        {
            byte[] px = new byte[source.Length];
            for (int i = 0; i < px.Length; i++)
                px[i] = (i % 4 == 3) ? source[i] : ToByte(values[i]);
            return px;
        }

        internal static byte ToByte(double v)
        {
            return (byte)(v < 0 ? 0 : v > 255 ? 255 : Math.Round(v));
        }

        /// <summary>Per channel the largest absolute response of the kernels, scaled.</summary>
        internal static byte[] MaxResponse(byte[] px, int w, int h, double[][,] kernels, double scale)
        {
            double[] max = new double[px.Length];
            foreach (double[,] k in kernels)
            {
                double[] r = Convolve(px, w, h, k, scale, 0);
                for (int i = 0; i < max.Length; i++) max[i] = Math.Max(max[i], Math.Abs(r[i]));
            }
            return ToBytes(max, px);
        }

        /// <summary>The 32 bpp ARGB bytes of b row after row (optionally of its grayscale version).</summary>
        internal static byte[] GetPixels(Bitmap b, bool grayscale = false)
        {
            if (grayscale)
                using (Bitmap g = ColorSpace.Grayscale(b)) return GetPixels(g);
            byte[] px = new byte[b.Width * b.Height * 4];
            BitmapData d = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < b.Height; y++) Marshal.Copy(d.Scan0 + y * d.Stride, px, y * b.Width * 4, b.Width * 4);
            b.UnlockBits(d);
            return px;
        }

        /// <summary>Writes the bytes of GetPixels back into b (the in-place filters use this).</summary>
        internal static void SetPixels(Bitmap b, byte[] px)
        {
            BitmapData d = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < b.Height; y++) Marshal.Copy(px, y * b.Width * 4, d.Scan0 + y * d.Stride, b.Width * 4);
            b.UnlockBits(d);
        }

        internal static Bitmap ToBitmap(byte[] px, int w, int h)
        {
            Bitmap b = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            SetPixels(b, px);
            return b;
        }
    }
}
