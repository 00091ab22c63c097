/*
 * Turns a picture into pure black and white by comparing each pixel's weighted brightness with a
 * threshold from the 0 to 255 slider, which starts at 128.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmBiTonalBitmap : ThresholdWorkForm
    {
        public frmBiTonalBitmap() : base("Bi-tonal bitmap", 128)
        {
        }

        // Two tones: a pixel brighter than the threshold becomes white, any other black.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int threshold = trcThreshold.Value;
            byte[] p = Convolution.GetPixels(bmp);
            for (int i = 0; i < p.Length; i += 4)
            {
                // Weights 114, 587 and 299 per 1000 go to bytes 0, 1 and 2; the fourth byte is
                // kept. A brightness of exactly 128 at threshold 128 is not above it, so it turns
                // black.
                byte tone = (byte)((p[i] * 114 + p[i + 1] * 587 + p[i + 2] * 299) / 1000 > threshold ? 255 : 0);
                p[i] = p[i + 1] = p[i + 2] = tone;
            }
            return Convolution.ToBitmap(p, bmp.Width, bmp.Height);
        }
    }
}
