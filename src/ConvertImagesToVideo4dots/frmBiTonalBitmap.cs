using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmBiTonalBitmap : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private TrackBar trcThreshold;
        private Label lblThreshold;

        public frmBiTonalBitmap()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmBiTonalBitmap_Load(object sender, EventArgs e) { InLoading = false; }

        protected override void GetChanges()
        {
            lblThreshold.Text = trcThreshold.Value.ToString();
        }

        // Two tones: a pixel brighter than the threshold becomes white, any other black.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int threshold = trcThreshold.Value;
            byte[] p = ExtBitmap5.GetPixels(bmp);
            for (int i = 0; i < p.Length; i += 4)
            {
                byte tone = (byte)((p[i] * 114 + p[i + 1] * 587 + p[i + 2] * 299) / 1000 > threshold ? 255 : 0);
                p[i] = p[i + 1] = p[i + 2] = tone;
            }
            Bitmap result = ExtBitmap5.ToBitmap(p, bmp.Width, bmp.Height);
            bmp.Dispose();
            return result;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            trcThreshold = new TrackBar();
            lblThreshold = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(trcThreshold)).BeginInit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "Threshold";
            trcThreshold.Location = new Point(100, 12);
            trcThreshold.Size = new Size(260, 45);
            trcThreshold.Maximum = 255;
            trcThreshold.Value = 128;
            trcThreshold.TickStyle = TickStyle.None;
            lblThreshold.AutoSize = true;
            lblThreshold.Location = new Point(370, 18);
            lblThreshold.Text = "128";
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
            Controls.Add(trcThreshold);
            Controls.Add(lblThreshold);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Bi-tonal bitmap";
            Load += new EventHandler(frmBiTonalBitmap_Load);
            ((System.ComponentModel.ISupportInitialize)(trcThreshold)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
