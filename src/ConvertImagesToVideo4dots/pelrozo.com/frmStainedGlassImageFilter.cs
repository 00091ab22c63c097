using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots.pelrozo.com
{
    public class frmStainedGlassImageFilter : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private TrackBar trcBlockSize;
        private Label lblBlockSize;
        private TrackBar trcEdgeWidth;
        private Label lblEdgeWidth;

        public frmStainedGlassImageFilter()
        {
            InitializeComponent();
        }

        protected override void GetChanges()
        {
            lblBlockSize.Text = trcBlockSize.Value.ToString();
            lblEdgeWidth.Text = trcEdgeWidth.Value.ToString();
        }

        // Stained glass: one seed point is scattered in every square of the cell size (always the
        // same scatter) and each pixel belongs to the pane of its nearest seed. A pane is filled
        // with its mean colour; a pixel nearly as close to a second seed as to its own (closer than
        // the edge width) becomes the black lead between the panes.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int size = trcBlockSize.Value, edge = trcEdgeWidth.Value, w = bmp.Width, h = bmp.Height;
            int cols = w / size + 1, rows = h / size + 1;
            int[] sx = new int[cols * rows], sy = new int[cols * rows], pane = new int[w * h];
            Random random = new Random(1);
            for (int s = 0; s < sx.Length; s++) { sx[s] = s % cols * size + random.Next(size); sy[s] = s / cols * size + random.Next(size); }
            byte[] p = Convolution.GetPixels(bmp);
            double[] gap = new double[w * h];
            long[] sum = new long[sx.Length * 4];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    double d1 = double.MaxValue, d2 = double.MaxValue;
                    int i = y * w + x;
                    // A seed more than two squares away is always farther than the one in the pixel's own square.
                    for (int v = Math.Max(0, y / size - 2); v <= Math.Min(rows - 1, y / size + 2); v++)
                        for (int u = Math.Max(0, x / size - 2); u <= Math.Min(cols - 1, x / size + 2); u++)
                        {
                            int s = v * cols + u;
                            double d = Math.Sqrt((sx[s] - x) * (sx[s] - x) + (sy[s] - y) * (sy[s] - y));
                            if (d < d1) { d2 = d1; d1 = d; pane[i] = s; }
                            else if (d < d2) d2 = d;
                        }
                    gap[i] = d2 - d1;
                    for (int c = 0; c < 3; c++) sum[pane[i] * 4 + c] += p[i * 4 + c];
                    sum[pane[i] * 4 + 3]++;
                }
            for (int i = 0; i < pane.Length; i++)
                for (int c = 0; c < 3; c++)
                    p[i * 4 + c] = gap[i] < edge ? (byte)0 : (byte)(sum[pane[i] * 4 + c] / sum[pane[i] * 4 + 3]);
            return Convolution.ToBitmap(p, w, h);
        }

        private void InitializeComponent()
        {
            trcBlockSize = AddTrackBarRow("Cell size", 12, 8, 100, 30, out lblBlockSize);
            trcEdgeWidth = AddTrackBarRow("Edge width", 56, 0, 8, 2, out lblEdgeWidth);
            AddOkCancel(114, out btnOK, out btnCancel);
            SetUpDialog("Stained glass", 156);
        }
    }
}
