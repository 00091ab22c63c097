using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmImageAbstractColourFilter : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private ComboBox cmbFilterSize;

        public frmImageAbstractColourFilter()
        {
            InitializeComponent();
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
            byte[] p = Convolution.GetPixels(bmp), result = (byte[])p.Clone();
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
            return Convolution.ToBitmap(result, w, h);
        }

        private void InitializeComponent()
        {
            cmbFilterSize = AddComboBoxRow("Filter size", 2, "3", "5", "7", "9", "11");
            AddOkCancel(60, out btnOK, out btnCancel);
            SetUpDialog("Abstract colour filter", 102);
        }
    }
}
