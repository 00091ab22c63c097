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
            Load += delegate { InLoading = false; };
        }

        private void InitializeComponent()
        {
            Text = "Red / Green / Blue";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 200);
            trcRed = AddSlider("Red", 15, out lblRed);
            trcGreen = AddSlider("Green", 60, out lblGreen);
            trcBlue = AddSlider("Blue", 105, out lblBlue);
            btnOK = new Button { Text = "OK", Location = new Point(180, 158), Size = new Size(110, 29) };
            btnOK.Click += delegate { DialogResult = DialogResult.OK; Close(); };
            btnCancel = new Button { Text = "Cancel", Location = new Point(298, 158), Size = new Size(110, 29) };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; Close(); };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private TrackBar AddSlider(string text, int y, out Label value)
        {
            Controls.Add(new Label { Text = text, Location = new Point(15, y + 5), AutoSize = true });
            TrackBar trc = new TrackBar { Location = new Point(80, y), Width = 270, Minimum = -255, Maximum = 255, TickStyle = TickStyle.None };
            value = new Label { Text = "0", Location = new Point(360, y + 5), AutoSize = true };
            Controls.Add(trc);
            Controls.Add(value);
            return trc;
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
