using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots.pelrozo.com
{
    public class frmSharpenEdgeDetection : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private TrackBar trcThreshold;
        private Label lblThreshold;
        private TrackBar trcFactor;
        private Label lblFactor;

        public frmSharpenEdgeDetection()
        {
            InitializeComponent();
        }

        protected override void GetChanges()
        {
            lblThreshold.Text = trcThreshold.Value.ToString();
            lblFactor.Text = trcFactor.Value.ToString() + " %";
        }

        // Sharpens the edges only: where the Sobel edge strength of the grey picture reaches the
        // threshold (a brightness step of d counts as d), each channel gets its Laplacian (itself
        // minus its four neighbours) times the factor added; flat areas and their noise stay.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int w = bmp.Width, h = bmp.Height, threshold = trcThreshold.Value * 4;
            byte[] p = Convolution.GetPixels(bmp), gray = Convolution.GetPixels(bmp, true);
            double[] lap = Convolution.Convolve(p, w, h, new double[,] { { 0, -1, 0 }, { -1, 4, -1 }, { 0, -1, 0 } }, trcFactor.Value / 100.0, 0);
            double[] gx = Convolution.Convolve(gray, w, h, new double[,] { { -1, 0, 1 }, { -2, 0, 2 }, { -1, 0, 1 } }, 1, 0);
            double[] gy = Convolution.Convolve(gray, w, h, new double[,] { { -1, -2, -1 }, { 0, 0, 0 }, { 1, 2, 1 } }, 1, 0);
            for (int i = 0; i < p.Length; i += 4)
                if (Math.Sqrt(gx[i] * gx[i] + gy[i] * gy[i]) >= threshold)
                    for (int c = 0; c < 3; c++) p[i + c] = Convolution.ToByte(p[i + c] + lap[i + c]);
            return Convolution.ToBitmap(p, w, h);
        }

        private void InitializeComponent()
        {
            trcThreshold = AddTrackBarRow("Threshold", 12, 0, 255, 20, out lblThreshold);
            trcFactor = AddTrackBarRow("Factor", 56, 0, 300, 100, out lblFactor);
            AddOkCancel(114, out btnOK, out btnCancel);
            SetUpDialog("Sharpen edge detection", 156);
            // The value labels show the unit GetChanges adds.
            GetChanges();
        }
    }
}
