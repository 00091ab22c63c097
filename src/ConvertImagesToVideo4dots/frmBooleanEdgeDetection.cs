using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmBooleanEdgeDetection : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private TrackBar trcThreshold;
        private Label lblThreshold;

        public frmBooleanEdgeDetection()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmBooleanEdgeDetection_Load(object sender, EventArgs e) { InLoading = false; }

        protected override void GetChanges()
        {
            lblThreshold.Text = trcThreshold.Value.ToString();
        }

        // Boolean edge detection: each 3x3 neighbourhood is turned into a pattern of bits (brighter
        // than its mean or not). The centre is an edge, drawn white on black, when the bits round
        // the ring form one unbroken run of 3 to 5 (a straight or slightly bent border through it)
        // and the neighbourhood's contrast reaches the threshold.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int threshold = trcThreshold.Value, w = bmp.Width, h = bmp.Height;
            int[] dx = { -1, 0, 1, 1, 1, 0, -1, -1 }, dy = { -1, -1, -1, 0, 1, 1, 1, 0 };
            byte[] p = ExtBitmap5.GetPixels(bmp);
            int[] gray = new int[w * h];
            for (int i = 0; i < gray.Length; i++) gray[i] = (p[i * 4] * 114 + p[i * 4 + 1] * 587 + p[i * 4 + 2] * 299) / 1000;
            byte[] edges = new byte[p.Length];
            for (int y = 1; y < h - 1; y++)
                for (int x = 1; x < w - 1; x++)
                {
                    int sum = gray[y * w + x], min = sum, max = sum, ones = 0, changes = 0;
                    for (int k = 0; k < 8; k++)
                    {
                        int g = gray[(y + dy[k]) * w + x + dx[k]];
                        sum += g; min = Math.Min(min, g); max = Math.Max(max, g);
                    }
                    for (int k = 0; k < 8; k++)
                    {
                        bool bit = gray[(y + dy[k]) * w + x + dx[k]] * 9 > sum;
                        bool next = gray[(y + dy[(k + 1) % 8]) * w + x + dx[(k + 1) % 8]] * 9 > sum;
                        if (bit) ones++;
                        if (bit != next) changes++;
                    }
                    if (changes == 2 && ones >= 3 && ones <= 5 && max - min >= threshold)
                        edges[(y * w + x) * 4] = edges[(y * w + x) * 4 + 1] = edges[(y * w + x) * 4 + 2] = 255;
                }
            for (int i = 3; i < p.Length; i += 4) edges[i] = p[i];
            Bitmap result = ExtBitmap5.ToBitmap(edges, w, h);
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
            trcThreshold.Value = 40;
            trcThreshold.TickStyle = TickStyle.None;
            lblThreshold.AutoSize = true;
            lblThreshold.Location = new Point(370, 18);
            lblThreshold.Text = "40";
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
            Text = "Boolean edge detection";
            Load += new EventHandler(frmBooleanEdgeDetection_Load);
            ((System.ComponentModel.ISupportInitialize)(trcThreshold)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
