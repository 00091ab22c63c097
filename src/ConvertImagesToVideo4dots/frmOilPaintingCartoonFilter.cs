using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmOilPaintingCartoonFilter : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private ComboBox cmbFilterSize;
        private Label label3;
        private TrackBar trcLevels;
        private Label lblLevels;
        private Label label2;
        private TrackBar trcThreshold;
        private Label lblThreshold;

        public frmOilPaintingCartoonFilter()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmOilPaintingCartoonFilter_Load(object sender, EventArgs e)
        {
            cmbFilterSize.SelectedIndex = 1;
            InLoading = false;
        }

        protected override void GetChanges()
        {
            lblLevels.Text = trcLevels.Value.ToString();
            lblThreshold.Text = trcThreshold.Value.ToString();
        }

        // Oil painting: each pixel's neighbourhood (the brush size) is sorted into brightness
        // levels; the pixel takes the mean colour of the most common level. Cartoon: where the
        // painted picture's Sobel edge strength exceeds the outline threshold it is drawn black.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int radius = int.Parse(cmbFilterSize.SelectedItem.ToString()) / 2, levels = trcLevels.Value;
            int threshold = trcThreshold.Value, w = bmp.Width, h = bmp.Height;
            byte[] p = ExtBitmap5.GetPixels(bmp), oil = (byte[])p.Clone();
            int[] level = new int[w * h], count = new int[levels], sum = new int[levels * 3];
            for (int i = 0; i < level.Length; i++) level[i] = (p[i * 4] + p[i * 4 + 1] + p[i * 4 + 2]) * levels / 766;
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    Array.Clear(count, 0, levels);
                    Array.Clear(sum, 0, sum.Length);
                    int best = 0;
                    for (int v = Math.Max(0, y - radius); v <= Math.Min(h - 1, y + radius); v++)
                        for (int u = Math.Max(0, x - radius); u <= Math.Min(w - 1, x + radius); u++)
                        {
                            int j = v * w + u, l = level[j];
                            count[l]++;
                            for (int c = 0; c < 3; c++) sum[l * 3 + c] += p[j * 4 + c];
                            if (count[l] > count[best]) best = l;
                        }
                    for (int c = 0; c < 3; c++) oil[(y * w + x) * 4 + c] = (byte)(sum[best * 3 + c] / count[best]);
                }
            Bitmap painted = ExtBitmap5.ToBitmap(oil, w, h);
            Bitmap edges = ExtBitmap14.Sobel3x3Filter(painted, true);
            byte[] e = ExtBitmap5.GetPixels(edges);
            for (int i = 0; i < oil.Length; i += 4)
                if (Math.Max(e[i], Math.Max(e[i + 1], e[i + 2])) > threshold) oil[i] = oil[i + 1] = oil[i + 2] = 0;
            ExtBitmap5.SetPixels(painted, oil);
            edges.Dispose();
            bmp.Dispose();
            return painted;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            cmbFilterSize = new ComboBox();
            label3 = new Label();
            trcLevels = new TrackBar();
            lblLevels = new Label();
            label2 = new Label();
            trcThreshold = new TrackBar();
            lblThreshold = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(trcLevels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(trcThreshold)).BeginInit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "Brush size";
            cmbFilterSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilterSize.Items.AddRange(new object[] { "3", "5", "7", "9" });
            cmbFilterSize.Location = new Point(100, 15);
            cmbFilterSize.Size = new Size(120, 24);
            label3.AutoSize = true;
            label3.Location = new Point(12, 62);
            label3.Text = "Levels";
            trcLevels.Location = new Point(100, 56);
            trcLevels.Size = new Size(260, 45);
            trcLevels.Minimum = 2;
            trcLevels.Maximum = 40;
            trcLevels.Value = 20;
            trcLevels.TickStyle = TickStyle.None;
            lblLevels.AutoSize = true;
            lblLevels.Location = new Point(370, 62);
            lblLevels.Text = "20";
            label2.AutoSize = true;
            label2.Location = new Point(12, 106);
            label2.Text = "Outline";
            trcThreshold.Location = new Point(100, 100);
            trcThreshold.Size = new Size(260, 45);
            trcThreshold.Maximum = 255;
            trcThreshold.Value = 200;
            trcThreshold.TickStyle = TickStyle.None;
            lblThreshold.AutoSize = true;
            lblThreshold.Location = new Point(370, 106);
            lblThreshold.Text = "200";
            btnOK.Location = new Point(100, 154);
            btnOK.Size = new Size(120, 29);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new Point(240, 154);
            btnCancel.Size = new Size(120, 29);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            ClientSize = new Size(420, 196);
            Controls.Add(label1);
            Controls.Add(cmbFilterSize);
            Controls.Add(label3);
            Controls.Add(trcLevels);
            Controls.Add(lblLevels);
            Controls.Add(label2);
            Controls.Add(trcThreshold);
            Controls.Add(lblThreshold);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Oil painting cartoon filter";
            Load += new EventHandler(frmOilPaintingCartoonFilter_Load);
            ((System.ComponentModel.ISupportInitialize)(trcLevels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(trcThreshold)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
