using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmImageAbstractColourFilter : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private ComboBox cmbFilterSize;

        public frmImageAbstractColourFilter()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmImageAbstractColourFilter_Load(object sender, EventArgs e)
        {
            cmbFilterSize.SelectedIndex = 2;
            InLoading = false;
        }

        protected override void GetChanges()
        {
        }

        // Abstract colours: of the four overlapping squares that have the pixel as a corner (each
        // half the filter size), the pixel takes the mean colour of the one whose brightness varies
        // least, so areas flatten into patches of plain colour while the borders between them stay sharp.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int radius = int.Parse(cmbFilterSize.SelectedItem.ToString()) / 2, w = bmp.Width, h = bmp.Height;
            byte[] p = ExtBitmap5.GetPixels(bmp), result = (byte[])p.Clone();
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    double least = double.MaxValue;
                    for (int q = 0; q < 4; q++)
                    {
                        int left = q % 2 == 0 ? x - radius : x, top = q < 2 ? y - radius : y;
                        long n = 0, b = 0, g = 0, r = 0, sum = 0, squares = 0;
                        for (int v = Math.Max(0, top); v <= Math.Min(h - 1, top + radius); v++)
                            for (int u = Math.Max(0, left); u <= Math.Min(w - 1, left + radius); u++, n++)
                            {
                                int i = (v * w + u) * 4, l = p[i] + p[i + 1] + p[i + 2];
                                b += p[i]; g += p[i + 1]; r += p[i + 2]; sum += l; squares += l * l;
                            }
                        double variance = (double)squares / n - (double)sum * sum / n / n;
                        if (variance >= least) continue;
                        least = variance;
                        int o = (y * w + x) * 4;
                        result[o] = (byte)(b / n); result[o + 1] = (byte)(g / n); result[o + 2] = (byte)(r / n);
                    }
                }
            Bitmap newBmp = ExtBitmap5.ToBitmap(result, w, h);
            bmp.Dispose();
            return newBmp;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            cmbFilterSize = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "Filter size";
            cmbFilterSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilterSize.Items.AddRange(new object[] { "3", "5", "7", "9", "11" });
            cmbFilterSize.Location = new Point(100, 15);
            cmbFilterSize.Size = new Size(120, 24);
            btnOK.Location = new Point(100, 60);
            btnOK.Size = new Size(120, 29);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new Point(240, 60);
            btnCancel.Size = new Size(120, 29);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            ClientSize = new Size(420, 102);
            Controls.Add(label1);
            Controls.Add(cmbFilterSize);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Abstract colour filter";
            Load += new EventHandler(frmImageAbstractColourFilter_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
