using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmImageCartoonEffect : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private ComboBox cmbFilterSize;
        private TrackBar trcThreshold;
        private Label lblThreshold;

        public frmImageCartoonEffect()
        {
            InitializeComponent();
        }

        protected override void GetChanges()
        {
            lblThreshold.Text = trcThreshold.Value.ToString();
        }

        // Cartoon: the picture is smoothed with a median filter of the chosen size, its colours are
        // reduced to four levels a channel, and where the smoothed picture's Sobel edge strength
        // exceeds the threshold a black outline is drawn.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int threshold = trcThreshold.Value;
            Bitmap smooth = MedianFilters.MedianFilter(bmp, int.Parse(cmbFilterSize.SelectedItem.ToString()));
            Bitmap edges = EdgeDetectionFilters.Sobel3x3Filter(smooth, true);
            byte[] p = Convolution.GetPixels(smooth), e = Convolution.GetPixels(edges);
            for (int i = 0; i < p.Length; i += 4)
                for (int c = 0; c < 3; c++)
                    p[i + c] = Math.Max(e[i], Math.Max(e[i + 1], e[i + 2])) > threshold ? (byte)0 : (byte)((p[i + c] & 0xC0) + 32);
            Bitmap result = Convolution.ToBitmap(p, bmp.Width, bmp.Height);
            smooth.Dispose();
            edges.Dispose();
            return result;
        }

        private void InitializeComponent()
        {
            cmbFilterSize = AddComboBoxRow("Smoothing", 1, "3", "5", "7", "9");
            trcThreshold = AddTrackBarRow("Outline", 56, 0, 255, 80, out lblThreshold);
            AddOkCancel(110, out btnOK, out btnCancel);
            SetUpDialog("Cartoon effect", 152);
        }
    }
}
