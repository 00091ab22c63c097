using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmSolarize : ThresholdWorkForm
    {
        public frmSolarize() : base("Solarise", 128)
        {
        }

        // Solarisation: every colour channel above the threshold is inverted, the darker ones stay.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int threshold = trcThreshold.Value;
            byte[] p = Convolution.GetPixels(bmp);
            for (int i = 0; i < p.Length; i++)
                if (i % 4 != 3 && p[i] > threshold) p[i] = (byte)(255 - p[i]);
            return Convolution.ToBitmap(p, bmp.Width, bmp.Height);
        }
    }
}
