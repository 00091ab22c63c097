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
            Load += delegate { InLoading = false; };
        }

        private void InitializeComponent()
        {
            Text = "Brightness / Contrast";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 200);
            trcBrightness = AddSlider("Brightness", 15, -255, 255, 0, out lblBrightness);
            trcContrast = AddSlider("Contrast", 60, -255, 255, 0, out lblContrast);
            // Gamma in hundredths: 100 is 1.0, no change.
            trcGamma = AddSlider("Gamma", 105, 10, 500, 100, out lblGamma);
            btnOK = new Button { Text = "OK", Location = new Point(180, 158), Size = new Size(110, 29) };
            btnOK.Click += delegate { DialogResult = DialogResult.OK; Close(); };
            btnCancel = new Button { Text = "Cancel", Location = new Point(298, 158), Size = new Size(110, 29) };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; Close(); };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            GetChanges();
        }

        private TrackBar AddSlider(string text, int y, int min, int max, int start, out Label value)
        {
            Controls.Add(new Label { Text = text, Location = new Point(15, y + 5), AutoSize = true });
            TrackBar trc = new TrackBar { Location = new Point(90, y), Width = 260, Minimum = min, Maximum = max, Value = start, TickStyle = TickStyle.None };
            value = new Label { Location = new Point(360, y + 5), AutoSize = true };
            Controls.Add(trc);
            Controls.Add(value);
            return trc;
        }

        protected override void GetChanges()
        {
            lblBrightness.Text = trcBrightness.Value.ToString();
            lblContrast.Text = trcContrast.Value.ToString();
            lblGamma.Text = (trcGamma.Value / 100f).ToString("0.00");
        }

        protected override Bitmap Apply(Bitmap bmp)
        {
            return ImageFilters.AdjustBrightnessContrast(bmp, trcBrightness.Value, trcContrast.Value, trcGamma.Value / 100f);
        }
    }
}
