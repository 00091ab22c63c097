using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots.pelrozo.com
{
    public class frmSharpenEdgeDetection : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private TrackBar trcThreshold;
        private Label lblThreshold;
        private Label label2;
        private TrackBar trcFactor;
        private Label lblFactor;

        public frmSharpenEdgeDetection()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmSharpenEdgeDetection_Load(object sender, EventArgs e) { InLoading = false; }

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
            byte[] p = ExtBitmap5.GetPixels(bmp), gray = ExtBitmap5.GetPixels(bmp, true);
            double[] lap = ExtBitmap5.Convolve(p, w, h, new double[,] { { 0, -1, 0 }, { -1, 4, -1 }, { 0, -1, 0 } }, trcFactor.Value / 100.0, 0);
            double[] gx = ExtBitmap5.Convolve(gray, w, h, new double[,] { { -1, 0, 1 }, { -2, 0, 2 }, { -1, 0, 1 } }, 1, 0);
            double[] gy = ExtBitmap5.Convolve(gray, w, h, new double[,] { { -1, -2, -1 }, { 0, 0, 0 }, { 1, 2, 1 } }, 1, 0);
            for (int i = 0; i < p.Length; i += 4)
                if (Math.Sqrt(gx[i] * gx[i] + gy[i] * gy[i]) >= threshold)
                    for (int c = 0; c < 3; c++) p[i + c] = ExtBitmap5.ToByte(p[i + c] + lap[i + c]);
            Bitmap result = ExtBitmap5.ToBitmap(p, w, h);
            bmp.Dispose();
            return result;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            trcThreshold = new TrackBar();
            lblThreshold = new Label();
            label2 = new Label();
            trcFactor = new TrackBar();
            lblFactor = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(trcThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(trcFactor)).BeginInit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "Threshold";
            trcThreshold.Location = new Point(100, 12);
            trcThreshold.Size = new Size(260, 45);
            trcThreshold.Maximum = 255;
            trcThreshold.Value = 20;
            trcThreshold.TickStyle = TickStyle.None;
            lblThreshold.AutoSize = true;
            lblThreshold.Location = new Point(370, 18);
            lblThreshold.Text = "20";
            label2.AutoSize = true;
            label2.Location = new Point(12, 62);
            label2.Text = "Factor";
            trcFactor.Location = new Point(100, 56);
            trcFactor.Size = new Size(260, 45);
            trcFactor.Maximum = 300;
            trcFactor.Value = 100;
            trcFactor.TickStyle = TickStyle.None;
            lblFactor.AutoSize = true;
            lblFactor.Location = new Point(370, 62);
            lblFactor.Text = "100 %";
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
            Controls.Add(trcThreshold);
            Controls.Add(lblThreshold);
            Controls.Add(label2);
            Controls.Add(trcFactor);
            Controls.Add(lblFactor);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sharpen edge detection";
            Load += new EventHandler(frmSharpenEdgeDetection_Load);
            ((System.ComponentModel.ISupportInitialize)(trcThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(trcFactor)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
