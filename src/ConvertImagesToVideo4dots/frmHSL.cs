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
            Load += delegate { InLoading = false; };
        }

        private void InitializeComponent()
        {
            Text = "Hue / Saturation / Lightness";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 200);
            trcHue = AddSlider("Hue", 15, 360, out lblHue);
            trcSaturation = AddSlider("Saturation", 60, 100, out lblSaturation);
            trcValue = AddSlider("Lightness", 105, 100, out lblValue);
            btnOK = new Button { Text = "OK", Location = new Point(180, 158), Size = new Size(110, 29) };
            btnOK.Click += delegate { DialogResult = DialogResult.OK; Close(); };
            btnCancel = new Button { Text = "Cancel", Location = new Point(298, 158), Size = new Size(110, 29) };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; Close(); };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private TrackBar AddSlider(string text, int y, int max, out Label value)
        {
            Controls.Add(new Label { Text = text, Location = new Point(15, y + 5), AutoSize = true });
            TrackBar trc = new TrackBar { Location = new Point(90, y), Width = 260, Minimum = 0, Maximum = max, TickStyle = TickStyle.None };
            value = new Label { Text = "0", Location = new Point(360, y + 5), AutoSize = true };
            Controls.Add(trc);
            Controls.Add(value);
            return trc;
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
