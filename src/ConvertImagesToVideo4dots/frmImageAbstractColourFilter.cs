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
            cmbFilterSize.SelectedIndex = 1;
            InLoading = false;
        }

        protected override void GetChanges()
        {
        }

        // Abstract colours: each pixel takes the colour of the darkest or of the brightest pixel
        // of its neighbourhood, whichever is nearer to its own brightness, so soft shading turns
        // into flat patches with hard borders.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int radius = int.Parse(cmbFilterSize.SelectedItem.ToString()) / 2, w = bmp.Width, h = bmp.Height;
            byte[] p = ExtBitmap5.GetPixels(bmp), result = new byte[p.Length];
            int[] gray = new int[w * h];
            for (int i = 0; i < gray.Length; i++) gray[i] = p[i * 4] + p[i * 4 + 1] + p[i * 4 + 2];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int dark = y * w + x, bright = dark;
                    for (int v = Math.Max(0, y - radius); v <= Math.Min(h - 1, y + radius); v++)
                        for (int u = Math.Max(0, x - radius); u <= Math.Min(w - 1, x + radius); u++)
                        {
                            if (gray[v * w + u] < gray[dark]) dark = v * w + u;
                            if (gray[v * w + u] > gray[bright]) bright = v * w + u;
                        }
                    int own = gray[y * w + x], from = own - gray[dark] <= gray[bright] - own ? dark : bright;
                    Array.Copy(p, from * 4, result, (y * w + x) * 4, 3);
                    result[(y * w + x) * 4 + 3] = p[(y * w + x) * 4 + 3];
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
