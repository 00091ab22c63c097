using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots.pelrozo.com
{
    public class frmWeightedDifferenceOfGaussians : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private TrackBar trcWeight;
        private Label lblWeight;

        public frmWeightedDifferenceOfGaussians()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmWeightedDifferenceOfGaussians_Load(object sender, EventArgs e) { InLoading = false; }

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
            byte[] p = ExtBitmap5.GetPixels(bmp);
            double[] d = ExtBitmap5.Convolve(p, w, h, g3.Matrix, g3.Factor, 0);
            double[] wide = ExtBitmap5.Convolve(p, w, h, g5.Matrix, g5.Factor * trcWeight.Value / 100.0, 0);
            double min = double.MaxValue, max = double.MinValue;
            for (int i = 0; i < d.Length; i++)
                if (i % 4 != 3) { d[i] -= wide[i]; min = Math.Min(min, d[i]); max = Math.Max(max, d[i]); }
            for (int i = 0; i < d.Length; i++) d[i] = max > min ? (d[i] - min) * 255 / (max - min) : 0;
            Bitmap result = ExtBitmap5.ToBitmap(ExtBitmap5.ToBytes(d, p), w, h);
            bmp.Dispose();
            return result;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            trcWeight = new TrackBar();
            lblWeight = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(trcWeight)).BeginInit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "Weight";
            trcWeight.Location = new Point(100, 12);
            trcWeight.Size = new Size(260, 45);
            trcWeight.Maximum = 200;
            trcWeight.Value = 100;
            trcWeight.TickStyle = TickStyle.None;
            lblWeight.AutoSize = true;
            lblWeight.Location = new Point(370, 18);
            lblWeight.Text = "100 %";
            btnOK.Location = new Point(100, 70);
            btnOK.Size = new Size(120, 29);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new Point(240, 70);
            btnCancel.Size = new Size(120, 29);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            ClientSize = new Size(420, 112);
            Controls.Add(label1);
            Controls.Add(trcWeight);
            Controls.Add(lblWeight);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Weighted difference of Gaussians";
            Load += new EventHandler(frmWeightedDifferenceOfGaussians_Load);
            ((System.ComponentModel.ISupportInitialize)(trcWeight)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
