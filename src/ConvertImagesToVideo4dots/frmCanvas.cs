/*
 * Asks for a new canvas size in pixels, percent, inches, centimetres or points, and for a
 * background colour. Switching units rewrites both boxes from the picture's stored pixel size and
 * resolution, and keep-ratio makes the height follow the width. OK copies the boxes, the colour
 * and the unit choice into the public fields read through Instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Canvas size settings. The editor reads them back from Instance after OK and makes the
    /// canvas with Licensing.Canvas.
    /// </summary>
    public class frmCanvas : Form
    {
        public static frmCanvas Instance;

        /// <summary>
        /// Holds the box value in the chosen unit, not in pixels; only OK sets the unit flags to
        /// match it.
        /// </summary>
        public decimal width;
        public decimal height;
        public Color BackgroundColor = Color.White;
        public bool KeepRatio = false;
        public bool Pixels = true;
        public bool Percentage = false;
        public bool Inches = false;
        public bool Cm = false;
        public bool Points = false;

        private int pixelWidth, pixelHeight;
        private float dpiX, dpiY;
        /// <summary>
        /// True while OnUnitChanged rewrites both boxes, so OnWidthChanged does not replace the new
        /// height with one derived from the ratio.
        /// </summary>
        private bool updating;
        private RadioButton rdPixels, rdPercentage, rdInches, rdCm, rdPoints;
        private NumericUpDown nudWidth, nudHeight;
        private CheckBox chkKeepRatio;
        private Button btnBackground, btnOK, btnCancel;

        public frmCanvas(int width, int height)
        {
            Instance = this;
            pixelWidth = width;
            pixelHeight = height;
            // The units are shown through the resolution of the picture being edited, as Canvas
            // uses it.
            dpiX = Licensing.Canvas.Dpi(frmMain.Instance.MainImageArgs.Bmp.HorizontalResolution);
            dpiY = Licensing.Canvas.Dpi(frmMain.Instance.MainImageArgs.Bmp.VerticalResolution);
            InitializeComponent();
            this.width = width;
            this.height = height;
            nudWidth.Value = width;
            nudHeight.Value = height;
            btnBackground.BackColor = BackgroundColor;
        }

        private void InitializeComponent()
        {
            Text = "Canvas size";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 250);

            GroupBox grpUnit = new GroupBox { Text = "Unit", Location = new Point(15, 10), Size = new Size(130, 180) };
            rdPixels = AddUnit(grpUnit, "Pixels", 20, true);
            rdPercentage = AddUnit(grpUnit, "Percentage", 50, false);
            rdInches = AddUnit(grpUnit, "Inches", 80, false);
            rdCm = AddUnit(grpUnit, "Centimeters", 110, false);
            rdPoints = AddUnit(grpUnit, "Points", 140, false);
            Controls.Add(grpUnit);

            Controls.Add(new Label { Text = "Width", Location = new Point(165, 25), AutoSize = true });
            nudWidth = new NumericUpDown { Location = new Point(240, 22), Width = 130, Maximum = 100000, DecimalPlaces = 2 };
            nudWidth.ValueChanged += OnWidthChanged;
            Controls.Add(nudWidth);
            Controls.Add(new Label { Text = "Height", Location = new Point(165, 60), AutoSize = true });
            nudHeight = new NumericUpDown { Location = new Point(240, 57), Width = 130, Maximum = 100000, DecimalPlaces = 2 };
            Controls.Add(nudHeight);
            chkKeepRatio = new CheckBox { Text = "Keep ratio", Location = new Point(165, 95), Width = 200 };
            chkKeepRatio.CheckedChanged += OnWidthChanged;
            Controls.Add(chkKeepRatio);
            Controls.Add(new Label { Text = "Background", Location = new Point(165, 135), AutoSize = true });
            btnBackground = new Button { Location = new Point(240, 130), Size = new Size(60, 26), FlatStyle = FlatStyle.Flat };
            btnBackground.Click += OnBackgroundClick;
            Controls.Add(btnBackground);

            btnOK = new Button { Text = "OK", Location = new Point(160, 205), Size = new Size(110, 29) };
            btnOK.Click += OnOkClick;
            btnCancel = new Button { Text = "Cancel", Location = new Point(280, 205), Size = new Size(110, 29) };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private RadioButton AddUnit(GroupBox box, string text, int y, bool check)
        {
            RadioButton rd = new RadioButton { Text = text, Location = new Point(10, y), Width = 110, Checked = check };
            rd.CheckedChanged += OnUnitChanged;
            box.Controls.Add(rd);
            return rd;
        }

        private void OnUnitChanged(object sender, EventArgs e)
        {
            // A unit change fires twice, once for the button unticked and once for the one ticked;
            // only the ticked one converts.
            if (!((RadioButton)sender).Checked) return;
            // A new unit shows the picture's present size in that unit.
            updating = true;
            nudWidth.Value = InUnit(pixelWidth, dpiX);
            nudHeight.Value = InUnit(pixelHeight, dpiY);
            updating = false;
        }

        private decimal InUnit(int pixels, float dpi)
        {
            // Percentage always restarts at 100. Example at 96 dpi: 960 pixels is 10 inches, 25.4
            // cm or 720 points.
            if (rdPercentage.Checked) return 100;
            if (rdInches.Checked) return Math.Round((decimal)(pixels / dpi), 2);
            if (rdCm.Checked) return Math.Round((decimal)(pixels / dpi * 2.54), 2);
            if (rdPoints.Checked) return Math.Round((decimal)(pixels / dpi * 72), 2);
            return pixels;
        }

        private void OnWidthChanged(object sender, EventArgs e)
        {
            // The height box is disabled while the ratio is kept, since the height is then
            // computed.
            nudHeight.Enabled = !chkKeepRatio.Checked;
            // Example: for an 800x600 picture, a width of 400 gives a height of 400 * 600 / 800 =
            // 300.
            if (updating || !chkKeepRatio.Checked) return;
            // With the ratio kept the height follows the width.
            nudHeight.Value = rdPercentage.Checked ? nudWidth.Value : Math.Round(nudWidth.Value * pixelHeight / pixelWidth, 2);
        }

        private void OnBackgroundClick(object sender, EventArgs e)
        {
            using (ColorDialog cd = new ColorDialog { Color = btnBackground.BackColor, FullOpen = true })
            {
                if (cd.ShowDialog(this) == DialogResult.OK) btnBackground.BackColor = cd.Color;
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Only OK stores the values; after Cancel the fields keep what the constructor set.
            width = nudWidth.Value;
            height = nudHeight.Value;
            BackgroundColor = btnBackground.BackColor;
            KeepRatio = chkKeepRatio.Checked;
            Pixels = rdPixels.Checked;
            Percentage = rdPercentage.Checked;
            Inches = rdInches.Checked;
            Cm = rdCm.Checked;
            Points = rdPoints.Checked;
            DialogResult = DialogResult.OK;
        }
    }
}
