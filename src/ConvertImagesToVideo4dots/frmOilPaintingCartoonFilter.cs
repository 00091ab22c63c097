/*
 * Settings dialog for an oil-painting filter that draws its strongest edges black. Apply works on
 * a raw pixel copy of the picture, 4 bytes per pixel. It first gives every pixel the mean colour
 * of the most common brightness level in its window. It then runs a Sobel filter on that painted
 * picture and blacks out every pixel whose edge strength exceeds the threshold. GetChanges only
 * mirrors the two track bar values into their labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmOilPaintingCartoonFilter : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private ComboBox cmbFilterSize;
        private TrackBar trcLevels;
        private Label lblLevels;
        private TrackBar trcThreshold;
        private Label lblThreshold;

        public frmOilPaintingCartoonFilter()
        {
            InitializeComponent();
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
            // A brush size of "5" gives radius 2: a 5 x 5 window, cut back at the picture's
            // borders.
            int radius = int.Parse(cmbFilterSize.SelectedItem.ToString()) / 2, levels = trcLevels.Value;
            int threshold = trcThreshold.Value, w = bmp.Width, h = bmp.Height;
            // oil starts as a copy so every alpha byte is kept; only the three colour bytes of
            // each pixel are overwritten.
            byte[] p = Convolution.GetPixels(bmp), oil = (byte[])p.Clone();
            int[] level = new int[w * h], count = new int[levels], sum = new int[levels * 3];
            // The three channels sum to 0..765, so dividing by 766 keeps every level below levels.
            // With 20 levels, white gives 765 * 20 / 766 = 19.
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
                            // best moves only on a strictly larger count, so on a tie the level
                            // that first reached that count wins.
                            if (count[l] > count[best]) best = l;
                        }
                    // count[best] is at least 1, because the window always holds the pixel itself.
                    for (int c = 0; c < 3; c++) oil[(y * w + x) * 4 + c] = (byte)(sum[best * 3 + c] / count[best]);
                }
            Bitmap painted = Convolution.ToBitmap(oil, w, h);
            Bitmap edges = EdgeDetectionFilters.Sobel3x3Filter(painted, true);
            byte[] e = Convolution.GetPixels(edges);
            for (int i = 0; i < oil.Length; i += 4)
                if (Math.Max(e[i], Math.Max(e[i + 1], e[i + 2])) > threshold) oil[i] = oil[i + 1] = oil[i + 2] = 0;
            // painted is returned to the caller; the edge bitmap is only needed here.
            Convolution.SetPixels(painted, oil);
            edges.Dispose();
            return painted;
        }

        private void InitializeComponent()
        {
            cmbFilterSize = AddComboBoxRow("Brush size", 1, "3", "5", "7", "9");
            trcLevels = AddTrackBarRow("Levels", 56, 2, 40, 20, out lblLevels);
            trcThreshold = AddTrackBarRow("Outline", 100, 0, 255, 200, out lblThreshold);
            AddOkCancel(154, out btnOK, out btnCancel);
            SetUpDialog("Oil painting cartoon filter", 196);
        }
    }
}
