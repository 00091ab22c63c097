/*
 * Tints the picture. Hue (0 to 360), saturation and lightness (0 to 100) from three sliders go to
 * ImageFilters.ShiftHueSaturation in Apply, and GetChanges shows each value in its label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Tints the picture with a hue, saturation and lightness (modeless, previewed on the editor's
    /// picture).
    /// </summary>
    public class frmHSL : IWorkForm
    {
        private TrackBar trcHue, trcSaturation, trcValue;
        private Label lblHue, lblSaturation, lblValue;
        private Button btnOK, btnCancel;

        public frmHSL()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All three sliders start at 0; this constructor does not call GetChanges itself.
        /// </summary>
        private void InitializeComponent()
        {
            SetUpToolWindow("Hue / Saturation / Lightness", new Size(420, 200));
            trcHue = AddTrackBarRow("Hue", new Point(15, 20), new Point(90, 15), 260, 360, 0, 360, 0, out lblHue);
            trcSaturation = AddTrackBarRow("Saturation", new Point(15, 65), new Point(90, 60), 260, 360, 0, 100, 0, out lblSaturation);
            trcValue = AddTrackBarRow("Lightness", new Point(15, 110), new Point(90, 105), 260, 360, 0, 100, 0, out lblValue);
            AddOkCancel(new Rectangle(180, 158, 110, 29), 298, out btnOK, out btnCancel);
        }

        protected override void GetChanges()
        {
            lblHue.Text = trcHue.Value.ToString();
            lblSaturation.Text = trcSaturation.Value.ToString();
            lblValue.Text = trcValue.Value.ToString();
        }

        protected override Bitmap Apply(Bitmap bmp)
        {
            return ImageFilters.ShiftHueSaturation(bmp, trcHue.Value, trcSaturation.Value, trcValue.Value);
        }
    }
}
