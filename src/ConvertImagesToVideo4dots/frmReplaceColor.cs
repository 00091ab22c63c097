using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Replaces one colour of the picture with another (modeless, previewed on the editor's
    /// picture). Both colours can be picked on the editor's picture: the pick buttons set
    /// PickColorMode 1 (from) or 2 (to), the editor's mouse handler then shows the colour under
    /// the pointer here, and releasing the mouse on the picture ends the pick.
    /// </summary>
    public class frmReplaceColor : IWorkForm
    {
        public static frmReplaceColor Instance;

        public Label lblFromColor;
        public Label lblToColor;
        public PictureBox picPickColor;

        private Button btnPickFrom, btnPickTo, btnChooseTo, btnOK, btnCancel;
        private NumericUpDown nudTolerance;

        public frmReplaceColor()
        {
            Instance = this;
            InitializeComponent();
            Load += delegate
            {
                frmImage.Instance.picMain.MouseUp += OnPickEnded;
            };
            FormClosed += delegate
            {
                frmImage.Instance.picMain.MouseUp -= OnPickEnded;
                Properties.Settings.Default.PickColorMode = 0;
                Instance = null;
            };
        }

        private void InitializeComponent()
        {
            SetUpToolWindow("Replace colour", new Size(430, 215));

            Controls.Add(new Label { Text = "From", Location = new Point(15, 20), AutoSize = true });
            lblFromColor = new Label { Location = new Point(70, 15), Size = new Size(50, 26), BorderStyle = BorderStyle.FixedSingle, BackColor = Color.White };
            btnPickFrom = new Button { Text = "Pick on picture", Location = new Point(130, 14), Size = new Size(130, 28) };
            btnPickFrom.Click += delegate { Properties.Settings.Default.PickColorMode = 1; picking = true; };
            Controls.Add(lblFromColor);
            Controls.Add(btnPickFrom);

            Controls.Add(new Label { Text = "To", Location = new Point(15, 65), AutoSize = true });
            lblToColor = new Label { Location = new Point(70, 60), Size = new Size(50, 26), BorderStyle = BorderStyle.FixedSingle, BackColor = Color.White };
            btnPickTo = new Button { Text = "Pick on picture", Location = new Point(130, 59), Size = new Size(130, 28) };
            btnPickTo.Click += delegate { Properties.Settings.Default.PickColorMode = 2; picking = true; };
            btnChooseTo = new Button { Text = "Choose...", Location = new Point(130, 93), Size = new Size(130, 28) };
            btnChooseTo.Click += OnChooseToClick;
            Controls.Add(lblToColor);
            Controls.Add(btnPickTo);
            Controls.Add(btnChooseTo);

            Controls.Add(new Label { Text = "Tolerance", Location = new Point(15, 140), AutoSize = true });
            nudTolerance = new NumericUpDown { Location = new Point(130, 137), Width = 80, Minimum = 0, Maximum = 255, Value = 30 };
            Controls.Add(nudTolerance);

            // The editor draws a zoomed view of the pixels around the pointer here while picking.
            picPickColor = new PictureBox { Location = new Point(290, 14), Size = new Size(120, 120), BorderStyle = BorderStyle.FixedSingle };
            Controls.Add(picPickColor);

            AddOkCancel(new Rectangle(190, 175, 110, 29), 308, out btnOK, out btnCancel);
        }

        private void OnChooseToClick(object sender, EventArgs e)
        {
            using (ColorDialog cd = new ColorDialog { Color = lblToColor.BackColor, FullOpen = true })
            {
                if (cd.ShowDialog(this) == DialogResult.OK)
                {
                    lblToColor.BackColor = cd.Color;
                    OnWorkChanged(sender, e);
                }
            }
        }

        private bool picking;

        private void OnPickEnded(object sender, MouseEventArgs e)
        {
            // The editor's own MouseUp handler, which runs first, has already set the mode back
            // to 0; the colours picked are now final.
            if (!picking) return;
            picking = false;
            OnWorkChanged(sender, e);
        }

        protected override void GetChanges()
        {
            // The colours and the tolerance are shown by the controls themselves.
        }

        protected override Bitmap Apply(Bitmap bmp)
        {
            return ColorManager.ReplaceColor(bmp, lblFromColor.BackColor, lblToColor.BackColor, (int)nudTolerance.Value);
        }
    }
}
