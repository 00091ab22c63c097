using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots.pelrozo.com
{
    public class frmWeightedDifferenceOfGaussians : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private TrackBar trcWeight;
        private Label lblWeight;

        public frmWeightedDifferenceOfGaussians()
        {
            InitializeComponent();
        }

        protected override void GetChanges()
        {
            lblWeight.Text = trcWeight.Value.ToString() + " %";
        }

        // Weighted difference of Gaussians: the picture smoothed by a 3x3 Gaussian minus the weight
        // times the picture smoothed by a 5x5 Gaussian, per channel; the signed result is stretched
        // so its lowest value becomes 0 and its highest 255. At 100 % only the edges stand out from
        // grey; the lower the weight, the more of the picture itself remains.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int w = bmp.Width, h = bmp.Height;
            Gaussian3x3BlurFilter g3 = new Gaussian3x3BlurFilter();
            Gaussian5x5BlurFilter g5 = new Gaussian5x5BlurFilter();
            byte[] p = Convolution.GetPixels(bmp);
            double[] d = Convolution.Convolve(p, w, h, g3.Matrix, g3.Factor, 0);
            double[] wide = Convolution.Convolve(p, w, h, g5.Matrix, g5.Factor * trcWeight.Value / 100.0, 0);
            double min = double.MaxValue, max = double.MinValue;
            for (int i = 0; i < d.Length; i++)
                if (i % 4 != 3) { d[i] -= wide[i]; min = Math.Min(min, d[i]); max = Math.Max(max, d[i]); }
            for (int i = 0; i < d.Length; i++) d[i] = max > min ? (d[i] - min) * 255 / (max - min) : 0;
            return Convolution.ToBitmap(Convolution.ToBytes(d, p), w, h);
        }

        private void InitializeComponent()
        {
            trcWeight = AddTrackBarRow("Weight", 12, 0, 200, 100, out lblWeight);
            AddOkCancel(70, out btnOK, out btnCancel);
            SetUpDialog("Weighted difference of Gaussians", 112);
            // The value labels show the unit GetChanges adds.
            GetChanges();
        }
    }
}
