using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots.pelrozo.com
{
    public class frmStainedGlassImageFilter : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private TrackBar trcBlockSize;
        private Label lblBlockSize;
        private Label label2;
        private TrackBar trcEdgeWidth;
        private Label lblEdgeWidth;

        public frmStainedGlassImageFilter()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmStainedGlassImageFilter_Load(object sender, EventArgs e) { InLoading = false; }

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
            byte[] p = ExtBitmap5.GetPixels(bmp);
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
            Bitmap result = ExtBitmap5.ToBitmap(p, w, h);
            bmp.Dispose();
            return result;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            trcBlockSize = new TrackBar();
            lblBlockSize = new Label();
            label2 = new Label();
            trcEdgeWidth = new TrackBar();
            lblEdgeWidth = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(trcBlockSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(trcEdgeWidth)).BeginInit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "Cell size";
            trcBlockSize.Location = new Point(100, 12);
            trcBlockSize.Size = new Size(260, 45);
            trcBlockSize.Minimum = 8;
            trcBlockSize.Maximum = 100;
            trcBlockSize.Value = 30;
            trcBlockSize.TickStyle = TickStyle.None;
            lblBlockSize.AutoSize = true;
            lblBlockSize.Location = new Point(370, 18);
            lblBlockSize.Text = "30";
            label2.AutoSize = true;
            label2.Location = new Point(12, 62);
            label2.Text = "Edge width";
            trcEdgeWidth.Location = new Point(100, 56);
            trcEdgeWidth.Size = new Size(260, 45);
            trcEdgeWidth.Maximum = 8;
            trcEdgeWidth.Value = 2;
            trcEdgeWidth.TickStyle = TickStyle.None;
            lblEdgeWidth.AutoSize = true;
            lblEdgeWidth.Location = new Point(370, 62);
            lblEdgeWidth.Text = "2";
            btnOK.Location = new Point(100, 114);
            btnOK.Size = new Size(120, 29);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new Point(240, 114);
            btnCancel.Size = new Size(120, 29);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            ClientSize = new Size(420, 156);
            Controls.Add(label1);
            Controls.Add(trcBlockSize);
            Controls.Add(lblBlockSize);
            Controls.Add(label2);
            Controls.Add(trcEdgeWidth);
            Controls.Add(lblEdgeWidth);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Stained glass";
            Load += new EventHandler(frmStainedGlassImageFilter_Load);
            ((System.ComponentModel.ISupportInitialize)(trcBlockSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(trcEdgeWidth)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
