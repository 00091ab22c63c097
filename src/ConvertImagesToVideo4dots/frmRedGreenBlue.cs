/*
 * Three track bars, each from -255 to 255 and starting at 0, one for each colour channel.
 * GetChanges copies their values into the labels next to them. Apply passes the three values to
 * ImageFilters.TintImage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Adds or takes away red, green and blue (modeless, previewed on the editor's picture).
    /// </summary>
    public class frmRedGreenBlue : IWorkForm
    {
        private TrackBar trcRed, trcGreen, trcBlue;
        private Label lblRed, lblGreen, lblBlue;
        private Button btnOK, btnCancel;

        public frmRedGreenBlue()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SetUpToolWindow("Red / Green / Blue", new Size(420, 200));
            trcRed = AddTrackBarRow("Red", new Point(15, 20), new Point(80, 15), 270, 360, -255, 255, 0, out lblRed);
            trcGreen = AddTrackBarRow("Green", new Point(15, 65), new Point(80, 60), 270, 360, -255, 255, 0, out lblGreen);
            trcBlue = AddTrackBarRow("Blue", new Point(15, 110), new Point(80, 105), 270, 360, -255, 255, 0, out lblBlue);
            AddOkCancel(new Rectangle(180, 158, 110, 29), 298, out btnOK, out btnCancel);
        }

        protected override void GetChanges()
        {
            lblRed.Text = trcRed.Value.ToString();
            lblGreen.Text = trcGreen.Value.ToString();
            lblBlue.Text = trcBlue.Value.ToString();
        }

        protected override Bitmap Apply(Bitmap bmp)
        {
            return ImageFilters.TintImage(bmp, trcRed.Value, trcGreen.Value, trcBlue.Value);
        }
    }
}
