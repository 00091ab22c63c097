/*
 * Adjusts brightness, contrast and gamma. Three sliders feed ImageFilters.AdjustBrightnessContrast
 * in Apply, and GetChanges mirrors their values in the labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Brightness, contrast and gamma (modeless, previewed on the editor's picture).
    /// </summary>
    public class frmBrightnessContrast : IWorkForm
    {
        private TrackBar trcBrightness, trcContrast, trcGamma;
        private Label lblBrightness, lblContrast, lblGamma;
        private Button btnOK, btnCancel;

        public frmBrightnessContrast()
        {
            InitializeComponent();
        }

        /// <summary>
        /// GetChanges is called once at the end so the labels show the starting values before any
        /// slider moves.
        /// </summary>
        private void InitializeComponent()
        {
            SetUpToolWindow("Brightness / Contrast", new Size(420, 200));
            trcBrightness = AddTrackBarRow("Brightness", new Point(15, 20), new Point(90, 15), 260, 360, -255, 255, 0, out lblBrightness);
            trcContrast = AddTrackBarRow("Contrast", new Point(15, 65), new Point(90, 60), 260, 360, -255, 255, 0, out lblContrast);
            // Gamma in hundredths: 100 is 1.0, no change.
            trcGamma = AddTrackBarRow("Gamma", new Point(15, 110), new Point(90, 105), 260, 360, 10, 500, 100, out lblGamma);
            AddOkCancel(new Rectangle(180, 158, 110, 29), 298, out btnOK, out btnCancel);
            GetChanges();
        }

        protected override void GetChanges()
        {
            lblBrightness.Text = trcBrightness.Value.ToString();
            lblContrast.Text = trcContrast.Value.ToString();
            // Gamma is shown from hundredths: slider value 250 displays 2.50, and Apply passes the
            // same 2.5.
            lblGamma.Text = (trcGamma.Value / 100f).ToString("0.00");
        }

        protected override Bitmap Apply(Bitmap bmp)
        {
            return ImageFilters.AdjustBrightnessContrast(bmp, trcBrightness.Value, trcContrast.Value, trcGamma.Value / 100f);
        }
    }
}
