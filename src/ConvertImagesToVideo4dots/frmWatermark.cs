/*
 * Holds the watermark settings in public fields. The constructor seeds the controls from the field
 * defaults before SetPicture makes the thumbnail. Every control change calls OnChanged; GetValues
 * copies the control values back into the fields. RenderPreview draws the watermark on the
 * thumbnail with those fields. The size is read straight from nudSize, which is public, and is
 * never copied into a field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Watermark settings with a preview. The editor reads them back from Instance after OK and
    /// draws the watermark with Licensing.Watermark.
    /// </summary>
    public class frmWatermark : PreviewDialog
    {
        public static frmWatermark Instance;

        /// <summary>
        /// 8 is the index of "Bottom right" in cmbPosition's list.
        /// </summary>
        public int Position = 8;
        public NumericUpDown nudSize;
        /// <summary>
        /// Percent, 0 to 100, the same range as trcOpacity.
        /// </summary>
        public int opacity = 50;
        public int X = 10;
        public int Y = 10;
        public Image WaterMarkImage;

        private Button btnBrowse, btnOK, btnCancel;
        private ComboBox cmbPosition;
        private TrackBar trcOpacity;
        private NumericUpDown nudX, nudY;

        public frmWatermark(Bitmap bmp)
        {
            Instance = this;
            InitializeComponent();
            // Set while there is no thumb yet, so OnChanged does not read the half-set controls back.
            cmbPosition.SelectedIndex = Position;
            trcOpacity.Value = opacity;
            nudX.Value = X;
            nudY.Value = Y;
            SetPicture(bmp, 320f);
        }

        private void InitializeComponent()
        {
            SetUpDialog("Watermark", new Size(680, 330));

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

            AddPreview(325, 340);
            AddOkCancel(435, out btnOK, out btnCancel);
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

        /// <summary>
        /// Copies the control values back into the public fields that the editor reads from
        /// Instance after OK.
        /// </summary>
        protected override void GetValues()
        {
            Position = cmbPosition.SelectedIndex;
            opacity = trcOpacity.Value;
            X = (int)nudX.Value;
            Y = (int)nudY.Value;
        }

        protected override Image RenderPreview()
        {
            // With no watermark picture, a new copy of thumb is returned, not thumb itself. X and
            // Y are full-picture pixels scaled by thumbScale; a scale of 0.5 turns a 10 px margin
            // into 5.
            return WaterMarkImage == null ? new Bitmap(thumb)
                : Licensing.Watermark.CreateWatermark(thumb, Position, (int)nudSize.Value, opacity, (int)(X * thumbScale), (int)(Y * thumbScale), WaterMarkImage);
        }
    }
}
