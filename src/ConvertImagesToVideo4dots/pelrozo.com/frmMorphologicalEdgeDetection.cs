/*
 * Dialog for a morphological edge filter with one setting, the filter size (3 to 9, default 3).
 * Apply dilates and erodes the picture with the same size on all three colour channels. It
 * subtracts the eroded bytes from the dilated ones into a new bitmap and disposes the two
 * intermediate pictures.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots.pelrozo.com
{
    public class frmMorphologicalEdgeDetection : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private ComboBox cmbFilterSize;

        public frmMorphologicalEdgeDetection()
        {
            InitializeComponent();
        }

        protected override void GetChanges()
        {
        }

        // Morphological gradient: the dilated picture minus the eroded one, channel by channel, so
        // only the borders between regions stay bright.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int size = int.Parse(cmbFilterSize.SelectedItem.ToString());
            Bitmap dilated = MorphologyFilters.DilateAndErodeFilter(bmp, size, MorphologyFilters.MorphologyType.Dilation, true, true, true);
            Bitmap eroded = MorphologyFilters.DilateAndErodeFilter(bmp, size, MorphologyFilters.MorphologyType.Erosion, true, true, true);
            byte[] p = Convolution.GetPixels(dilated), q = Convolution.GetPixels(eroded);
            for (int i = 0; i < p.Length; i++)
                if (i % 4 != 3) p[i] = (byte)(p[i] - q[i]);
            Bitmap result = Convolution.ToBitmap(p, bmp.Width, bmp.Height);
            dilated.Dispose();
            eroded.Dispose();
            return result;
        }

        private void InitializeComponent()
        {
            cmbFilterSize = AddComboBoxRow("Filter size", 0, "3", "5", "7", "9");
            AddOkCancel(60, out btnOK, out btnCancel);
            SetUpDialog("Morphological edge detection", 102);
        }
    }
}
