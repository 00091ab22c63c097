using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Border settings. The editor reads them back from Instance after OK and renders the border
    /// with BitmapBorderRenderer.
    /// </summary>
    public class frmBorder : Form
    {
        public static frmBorder Instance;

        public bool Style1 = true;
        public bool Style2 = false;
        public bool Style3 = false;
        public Color ColorA = Color.White;
        public Color ColorB = Color.Black;
        public Color ColorC = Color.Gray;
        public int widthA = 20;
        public int widthB = 5;
        public int widthC = 2;
        public bool Gradient = false;
        public Color ColorGrA = Color.RoyalBlue;
        public Color ColorGrB = Color.White;
        public bool Ellipse = false;

        private Bitmap thumb;
        private float thumbScale;
        private CheckBox chkStyle1, chkStyle2, chkStyle3, chkGradient, chkEllipse;
        private Button btnColorA, btnColorB, btnColorC, btnColorGrA, btnColorGrB, btnOK, btnCancel;
        private NumericUpDown nudWidthA, nudWidthB, nudWidthC;
        private PictureBox picPreview;

        public frmBorder(Bitmap bmp)
        {
            Instance = this;
            InitializeComponent();
            // The preview works on a small copy; the widths are scaled with it.
            thumbScale = Math.Min(1f, 300f / Math.Max(bmp.Width, bmp.Height));
            thumb = new Bitmap(bmp, Math.Max(1, (int)(bmp.Width * thumbScale)), Math.Max(1, (int)(bmp.Height * thumbScale)));
            bmp.Dispose();
            ShowValues();
        }

        private void InitializeComponent()
        {
            Text = "Border";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 330);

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

            picPreview = new PictureBox { Location = new Point(310, 15), Size = new Size(310, 250), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            Controls.Add(picPreview);

            btnOK = new Button { Text = "OK", Location = new Point(390, 285), Size = new Size(110, 29) };
            btnOK.Click += OnOkClick;
            btnCancel = new Button { Text = "Cancel", Location = new Point(510, 285), Size = new Size(110, 29) };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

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

        private bool showing;

        private void ShowValues()
        {
            showing = true;
            chkStyle1.Checked = Style1; chkStyle2.Checked = Style2; chkStyle3.Checked = Style3;
            btnColorA.BackColor = ColorA; btnColorB.BackColor = ColorB; btnColorC.BackColor = ColorC;
            nudWidthA.Value = widthA; nudWidthB.Value = widthB; nudWidthC.Value = widthC;
            chkGradient.Checked = Gradient;
            btnColorGrA.BackColor = ColorGrA; btnColorGrB.BackColor = ColorGrB;
            chkEllipse.Checked = Ellipse;
            showing = false;
            OnChanged(null, null);
        }

        private void GetValues()
        {
            Style1 = chkStyle1.Checked; Style2 = chkStyle2.Checked; Style3 = chkStyle3.Checked;
            ColorA = btnColorA.BackColor; ColorB = btnColorB.BackColor; ColorC = btnColorC.BackColor;
            widthA = (int)nudWidthA.Value; widthB = (int)nudWidthB.Value; widthC = (int)nudWidthC.Value;
            Gradient = chkGradient.Checked;
            ColorGrA = btnColorGrA.BackColor; ColorGrB = btnColorGrB.BackColor;
            Ellipse = chkEllipse.Checked;
        }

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

        private void OnChanged(object sender, EventArgs e)
        {
            if (showing) return;
            GetValues();
            Image old = picPreview.Image;
            picPreview.Image = BitmapBorderRenderer.RenderBorder(thumb, Style1, Style2, Style3, ColorA, ColorB, ColorC,
                Style1 ? Scaled(widthA) : 0, Style2 ? Scaled(widthB) : 0, Style3 ? Scaled(widthC) : 0, Gradient, ColorGrA, ColorGrB, Ellipse);
            if (old != null) old.Dispose();
        }

        private int Scaled(int width)
        {
            return width == 0 ? 0 : Math.Max(1, (int)(width * thumbScale));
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
