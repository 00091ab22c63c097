/*
 * Edits border settings with a live preview. The constructor registers the dialog in Instance,
 * builds three border rows plus gradient and ellipse controls, copies the public fields into them
 * and hands the picture to the preview. Control changes go to the base class's OnChanged;
 * GetValues copies the controls back into the fields that RenderPreview reads. The fields belong
 * to each instance, so every new dialog starts from their initial values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Border settings. The editor reads them back from Instance after OK and renders the border
    /// with BitmapBorderRenderer.
    /// </summary>
    public class frmBorder : PreviewDialog
    {
        /// <summary>
        /// Holds the most recently constructed dialog, including one that was cancelled.
        /// </summary>
        public static frmBorder Instance;

        public bool Style1 = true;
        public bool Style2 = false;
        public bool Style3 = false;
        public Color ColorA = Color.White;
        public Color ColorB = Color.Black;
        public Color ColorC = Color.Gray;
        /// <summary>
        /// Widths are in pixels of the full-size picture; the preview scales them down through
        /// Scaled.
        /// </summary>
        public int widthA = 20;
        public int widthB = 5;
        public int widthC = 2;
        public bool Gradient = false;
        public Color ColorGrA = Color.RoyalBlue;
        public Color ColorGrB = Color.White;
        public bool Ellipse = false;

        private CheckBox chkStyle1, chkStyle2, chkStyle3, chkGradient, chkEllipse;
        private Button btnColorA, btnColorB, btnColorC, btnColorGrA, btnColorGrB, btnOK, btnCancel;
        private NumericUpDown nudWidthA, nudWidthB, nudWidthC;

        public frmBorder(Bitmap bmp)
        {
            Instance = this;
            InitializeComponent();
            ShowValues();
            // The preview works on a small copy; the widths are scaled with it.
            SetPicture(bmp, 300f);
        }

        private void InitializeComponent()
        {
            SetUpDialog("Border", new Size(640, 330));

            int y = 15;
            AddBorderRow("Border 1 (outer)", ref chkStyle1, ref btnColorA, ref nudWidthA, y);
            AddBorderRow("Border 2", ref chkStyle2, ref btnColorB, ref nudWidthB, y += 40);
            AddBorderRow("Border 3 (inner)", ref chkStyle3, ref btnColorC, ref nudWidthC, y += 40);

            chkGradient = new CheckBox { Text = "Gradient", Location = new Point(15, y += 50), Width = 120 };
            chkGradient.CheckedChanged += OnChanged;
            btnColorGrA = AddColorButton(new Point(140, y));
            btnColorGrB = AddColorButton(new Point(190, y));
            Controls.Add(chkGradient);

            chkEllipse = new CheckBox { Text = "Picture in an ellipse", Location = new Point(15, y += 40), Width = 200 };
            chkEllipse.CheckedChanged += OnChanged;
            Controls.Add(chkEllipse);

            AddPreview(310, 310);
            AddOkCancel(390, out btnOK, out btnCancel);
        }

        /// <summary>
        /// Builds one row at height y: a checkbox, a colour button at x 140 and a width box from 0
        /// to 1000 at x 190. The ref parameters hand the new controls back to the caller's fields.
        /// </summary>
        private void AddBorderRow(string text, ref CheckBox chk, ref Button color, ref NumericUpDown width, int y)
        {
            chk = new CheckBox { Text = text, Location = new Point(15, y), Width = 120 };
            chk.CheckedChanged += OnChanged;
            color = AddColorButton(new Point(140, y));
            width = new NumericUpDown { Location = new Point(190, y + 2), Width = 70, Minimum = 0, Maximum = 1000 };
            width.ValueChanged += OnChanged;
            Controls.Add(chk);
            Controls.Add(width);
        }

        private Button AddColorButton(Point location)
        {
            Button b = new Button { Location = location, Size = new Size(40, 26), FlatStyle = FlatStyle.Flat };
            b.Click += OnColorClick;
            Controls.Add(b);
            return b;
        }

        /// <summary>
        /// Sets the controls to the settings; called before the thumb exists, so it starts no preview.
        /// </summary>
        private void ShowValues()
        {
            chkStyle1.Checked = Style1; chkStyle2.Checked = Style2; chkStyle3.Checked = Style3;
            btnColorA.BackColor = ColorA; btnColorB.BackColor = ColorB; btnColorC.BackColor = ColorC;
            nudWidthA.Value = widthA; nudWidthB.Value = widthB; nudWidthC.Value = widthC;
            chkGradient.Checked = Gradient;
            btnColorGrA.BackColor = ColorGrA; btnColorGrB.BackColor = ColorGrB;
            chkEllipse.Checked = Ellipse;
        }

        protected override void GetValues()
        {
            Style1 = chkStyle1.Checked; Style2 = chkStyle2.Checked; Style3 = chkStyle3.Checked;
            ColorA = btnColorA.BackColor; ColorB = btnColorB.BackColor; ColorC = btnColorC.BackColor;
            widthA = (int)nudWidthA.Value; widthB = (int)nudWidthB.Value; widthC = (int)nudWidthC.Value;
            Gradient = chkGradient.Checked;
            ColorGrA = btnColorGrA.BackColor; ColorGrB = btnColorGrB.BackColor;
            Ellipse = chkEllipse.Checked;
        }

        /// <summary>
        /// Shared by all five colour buttons: the sender tells which one. Only an accepted colour
        /// changes its BackColor, followed by OnChanged like any other control change.
        /// </summary>
        private void OnColorClick(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            using (ColorDialog cd = new ColorDialog { Color = b.BackColor, FullOpen = true })
            {
                if (cd.ShowDialog(this) == DialogResult.OK)
                {
                    b.BackColor = cd.Color;
                    OnChanged(null, null);
                }
            }
        }

        protected override Image RenderPreview()
        {
            // An unticked border is drawn with width 0, whatever its width box holds.
            return BitmapBorderRenderer.RenderBorder(thumb, Style1, Style2, Style3, ColorA, ColorB, ColorC,
                Style1 ? Scaled(widthA) : 0, Style2 ? Scaled(widthB) : 0, Style3 ? Scaled(widthC) : 0, Gradient, ColorGrA, ColorGrB, Ellipse);
        }

        private int Scaled(int width)
        {
            // Example with thumbScale 0.25: width 20 gives 5, while width 2 gives 0.5, truncated
            // to 0 and raised to 1 so a thin border stays visible.
            return width == 0 ? 0 : Math.Max(1, (int)(width * thumbScale));
        }
    }
}
