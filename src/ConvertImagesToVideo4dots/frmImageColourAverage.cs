/*
 * Dialog of the colour average effect. Apply reads the filter size and the three channel boxes,
 * then blurs each ticked channel of the picture's bytes from Convolution.GetPixels with a two-pass
 * box mean. Convolution.ToBitmap rebuilds the picture from those bytes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmImageColourAverage : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private ComboBox cmbFilterSize;
        private CheckBox chkR;
        private CheckBox chkG;
        private CheckBox chkB;

        public frmImageColourAverage()
        {
            InitializeComponent();
        }

        protected override void GetChanges()
        {
        }

        // Colour average: every ticked channel becomes the mean of that channel over the square
        // neighbourhood (a box average done as a horizontal then a vertical pass); unticked
        // channels stay as they are.
        protected override Bitmap Apply(Bitmap bmp)
        {
            // The radius is half the size, rounded down: "5" gives 2, so each mean covers up to 5
            // pixels in a line.
            int radius = int.Parse(cmbFilterSize.SelectedItem.ToString()) / 2, w = bmp.Width, h = bmp.Height;
            // Ordered blue, green, red to match byte offsets 0, 1 and 2 of each pixel; offset 3 is
            // never touched.
            bool[] apply = { chkB.Checked, chkG.Checked, chkR.Checked };
            // Both arrays start as copies, so unticked channels and the fourth byte keep their
            // source values.
            byte[] p = Convolution.GetPixels(bmp), rows = (byte[])p.Clone(), result = (byte[])p.Clone();
            for (int c = 0; c < 3; c++)
            {
                if (!apply[c]) continue;
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                    {
                        int sum = 0, n = 0;
                        // Near an edge the window is clipped and n counts only the pixels inside
                        // it: x = 0 with radius 2 averages 3 pixels, not 5. The division
                        // truncates.
                        for (int u = Math.Max(0, x - radius); u <= Math.Min(w - 1, x + radius); u++, n++) sum += p[(y * w + u) * 4 + c];
                        rows[(y * w + x) * 4 + c] = (byte)(sum / n);
                    }
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                    {
                        int sum = 0, n = 0;
                        // This pass reads rows, not p, so the two passes together give one square
                        // box mean.
                        for (int v = Math.Max(0, y - radius); v <= Math.Min(h - 1, y + radius); v++, n++) sum += rows[(v * w + x) * 4 + c];
                        result[(y * w + x) * 4 + c] = (byte)(sum / n);
                    }
            }
            return Convolution.ToBitmap(result, w, h);
        }

        private void InitializeComponent()
        {
            cmbFilterSize = AddComboBoxRow("Filter size", 1, "3", "5", "7", "9", "11");
            AddChannelCheckBoxes(out chkR, out chkG, out chkB);
            AddOkCancel(60, out btnOK, out btnCancel);
            SetUpDialog("Colour average", 102);
        }
    }
}
