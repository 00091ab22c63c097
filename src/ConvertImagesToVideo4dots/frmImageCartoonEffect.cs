using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmImageCartoonEffect : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private ComboBox cmbFilterSize;
        private Label label2;
        private TrackBar trcThreshold;
        private Label lblThreshold;

        public frmImageCartoonEffect()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmImageCartoonEffect_Load(object sender, EventArgs e)
        {
            cmbFilterSize.SelectedIndex = 1;
            InLoading = false;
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
            Bitmap smooth = ExtBitmap3.MedianFilter(bmp, int.Parse(cmbFilterSize.SelectedItem.ToString()));
            Bitmap edges = ExtBitmap14.Sobel3x3Filter(smooth, true);
            byte[] p = ExtBitmap5.GetPixels(smooth), e = ExtBitmap5.GetPixels(edges);
            for (int i = 0; i < p.Length; i += 4)
                for (int c = 0; c < 3; c++)
                    p[i + c] = Math.Max(e[i], Math.Max(e[i + 1], e[i + 2])) > threshold ? (byte)0 : (byte)((p[i + c] & 0xC0) + 32);
            Bitmap result = ExtBitmap5.ToBitmap(p, bmp.Width, bmp.Height);
            smooth.Dispose();
            edges.Dispose();
            bmp.Dispose();
            return result;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            cmbFilterSize = new ComboBox();
            label2 = new Label();
            trcThreshold = new TrackBar();
            lblThreshold = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(trcThreshold)).BeginInit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "Smoothing";
            cmbFilterSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilterSize.Items.AddRange(new object[] { "3", "5", "7", "9" });
            cmbFilterSize.Location = new Point(100, 15);
            cmbFilterSize.Size = new Size(120, 24);
            label2.AutoSize = true;
            label2.Location = new Point(12, 62);
            label2.Text = "Outline";
            trcThreshold.Location = new Point(100, 56);
            trcThreshold.Size = new Size(260, 45);
            trcThreshold.Maximum = 255;
            trcThreshold.Value = 80;
            trcThreshold.TickStyle = TickStyle.None;
            lblThreshold.AutoSize = true;
            lblThreshold.Location = new Point(370, 62);
            lblThreshold.Text = "80";
            btnOK.Location = new Point(100, 110);
            btnOK.Size = new Size(120, 29);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new Point(240, 110);
            btnCancel.Size = new Size(120, 29);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            ClientSize = new Size(420, 152);
            Controls.Add(label1);
            Controls.Add(cmbFilterSize);
            Controls.Add(label2);
            Controls.Add(trcThreshold);
            Controls.Add(lblThreshold);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Cartoon effect";
            Load += new EventHandler(frmImageCartoonEffect_Load);
            ((System.ComponentModel.ISupportInitialize)(trcThreshold)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
