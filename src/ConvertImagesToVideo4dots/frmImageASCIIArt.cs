using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmImageASCIIArt : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private TrackBar trcCharSize;
        private Label lblCharSize;

        public frmImageASCIIArt()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmImageASCIIArt_Load(object sender, EventArgs e) { InLoading = false; }

        protected override void GetChanges()
        {
            lblCharSize.Text = trcCharSize.Value.ToString();
        }

        // ASCII art: the picture is cut into squares of the character size; each square's mean
        // brightness picks a character from dense to sparse ("@" for the darkest, a space for the
        // brightest), drawn in black on white.
        protected override Bitmap Apply(Bitmap bmp)
        {
            const string ramp = "@%#*+=-:. ";
            int size = trcCharSize.Value, w = bmp.Width, h = bmp.Height;
            byte[] gray = ExtBitmap5.GetPixels(bmp, true);
            Bitmap result = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(result))
            using (Font font = new Font(FontFamily.GenericMonospace, size, GraphicsUnit.Pixel))
            {
                g.Clear(Color.White);
                for (int y = 0; y < h; y += size)
                    for (int x = 0; x < w; x += size)
                    {
                        int sum = 0, n = 0;
                        for (int v = y; v < Math.Min(h, y + size); v++)
                            for (int u = x; u < Math.Min(w, x + size); u++, n++) sum += gray[(v * w + u) * 4];
                        g.DrawString(ramp[sum / n * (ramp.Length - 1) / 255].ToString(), font, Brushes.Black, x, y, StringFormat.GenericTypographic);
                    }
            }
            bmp.Dispose();
            return result;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            trcCharSize = new TrackBar();
            lblCharSize = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(trcCharSize)).BeginInit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "Character size";
            trcCharSize.Location = new Point(100, 12);
            trcCharSize.Size = new Size(260, 45);
            trcCharSize.Minimum = 4;
            trcCharSize.Maximum = 32;
            trcCharSize.Value = 8;
            trcCharSize.TickStyle = TickStyle.None;
            lblCharSize.AutoSize = true;
            lblCharSize.Location = new Point(370, 18);
            lblCharSize.Text = "8";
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
            Controls.Add(trcCharSize);
            Controls.Add(lblCharSize);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ASCII art";
            Load += new EventHandler(frmImageASCIIArt_Load);
            ((System.ComponentModel.ISupportInitialize)(trcCharSize)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
