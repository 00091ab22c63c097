using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Watermark settings with a preview. The editor reads them back from Instance after OK and
    /// draws the watermark with Licensing.Watermark.
    /// </summary>
    public class frmWatermark : Form
    {
        public static frmWatermark Instance;

        public int Position = 8;
        public NumericUpDown nudSize;
        public int opacity = 50;
        public int X = 10;
        public int Y = 10;
        public Image WaterMarkImage;

        private Bitmap thumb;
        private float thumbScale;
        private Button btnBrowse, btnOK, btnCancel;
        private ComboBox cmbPosition;
        private TrackBar trcOpacity;
        private NumericUpDown nudX, nudY;
        private PictureBox picPreview;

        public frmWatermark(Bitmap bmp)
        {
            Instance = this;
            InitializeComponent();
            // Set while there is no thumb yet, so OnChanged does not read the half-set controls back.
            cmbPosition.SelectedIndex = Position;
            trcOpacity.Value = opacity;
            nudX.Value = X;
            nudY.Value = Y;
            thumbScale = Math.Min(1f, 320f / Math.Max(bmp.Width, bmp.Height));
            thumb = new Bitmap(bmp, Math.Max(1, (int)(bmp.Width * thumbScale)), Math.Max(1, (int)(bmp.Height * thumbScale)));
            bmp.Dispose();
            OnChanged(null, null);
        }

        private void InitializeComponent()
        {
            Text = "Watermark";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(680, 330);

            btnBrowse = new Button { Text = "Watermark picture...", Location = new Point(15, 15), Size = new Size(290, 29) };
            btnBrowse.Click += OnBrowseClick;
            Controls.Add(btnBrowse);

            Controls.Add(new Label { Text = "Position", Location = new Point(15, 63), AutoSize = true });
            cmbPosition = new ComboBox { Location = new Point(120, 60), Width = 185, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbPosition.Items.AddRange(new object[] { "Top left", "Top centre", "Top right", "Middle left", "Centre", "Middle right", "Bottom left", "Bottom centre", "Bottom right" });
            cmbPosition.SelectedIndexChanged += OnChanged;
            Controls.Add(cmbPosition);

            Controls.Add(new Label { Text = "Size (% of width)", Location = new Point(15, 103), AutoSize = true });
            nudSize = new NumericUpDown { Location = new Point(185, 100), Width = 120, Minimum = 1, Maximum = 100, Value = 25 };
            nudSize.ValueChanged += OnChanged;
            Controls.Add(nudSize);

            Controls.Add(new Label { Text = "Opacity", Location = new Point(15, 143), AutoSize = true });
            trcOpacity = new TrackBar { Location = new Point(110, 138), Width = 195, Minimum = 0, Maximum = 100, TickStyle = TickStyle.None };
            trcOpacity.ValueChanged += OnChanged;
            Controls.Add(trcOpacity);

            Controls.Add(new Label { Text = "Margin X / Y (px)", Location = new Point(15, 188), AutoSize = true });
            nudX = new NumericUpDown { Location = new Point(150, 185), Width = 75, Maximum = 100000, Minimum = -100000 };
            nudX.ValueChanged += OnChanged;
            nudY = new NumericUpDown { Location = new Point(230, 185), Width = 75, Maximum = 100000, Minimum = -100000 };
            nudY.ValueChanged += OnChanged;
            Controls.Add(nudX);
            Controls.Add(nudY);

            picPreview = new PictureBox { Location = new Point(325, 15), Size = new Size(340, 250), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            Controls.Add(picPreview);

            btnOK = new Button { Text = "OK", Location = new Point(435, 285), Size = new Size(110, 29) };
            btnOK.Click += OnOkClick;
            btnCancel = new Button { Text = "Cancel", Location = new Point(555, 285), Size = new Size(110, 29) };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = AppState.OpenImagesFilter })
            {
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    // Loaded through a copy so the file is not kept locked.
                    using (Image loaded = Image.FromFile(ofd.FileName))
                        WaterMarkImage = new Bitmap(loaded);
                    OnChanged(null, null);
                }
            }
        }

        private void GetValues()
        {
            Position = cmbPosition.SelectedIndex;
            opacity = trcOpacity.Value;
            X = (int)nudX.Value;
            Y = (int)nudY.Value;
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (thumb == null) return;
            GetValues();
            Image old = picPreview.Image;
            picPreview.Image = WaterMarkImage == null ? new Bitmap(thumb)
                : Licensing.Watermark.CreateWatermark(thumb, Position, (int)nudSize.Value, opacity, (int)(X * thumbScale), (int)(Y * thumbScale), WaterMarkImage);
            if (old != null) old.Dispose();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            GetValues();
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (thumb != null) thumb.Dispose();
                if (picPreview != null && picPreview.Image != null) picPreview.Image.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
