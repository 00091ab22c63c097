using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Offers the morphology choices; the editor reads the filter size, the operation and the
    /// channels after OK and filters and loads the picture itself, so this dialog only asks.
    /// </summary>
    public class frmImageErosionDilation : Form
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        public ComboBox cmbFilterSize;
        public RadioButton rdDilate;
        public RadioButton rdErode;
        public RadioButton rdOpen;
        public RadioButton rdClosed;
        public CheckBox chkR;
        public CheckBox chkG;
        public CheckBox chkB;

        public frmImageErosionDilation()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmImageErosionDilation_Load(object sender, EventArgs e) { cmbFilterSize.SelectedIndex = 1; }

        private void InitializeComponent()
        {
            label1 = new Label();
            cmbFilterSize = new ComboBox();
            rdDilate = new RadioButton();
            rdErode = new RadioButton();
            rdOpen = new RadioButton();
            rdClosed = new RadioButton();
            chkR = new CheckBox();
            chkG = new CheckBox();
            chkB = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "Filter size";
            cmbFilterSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilterSize.Items.AddRange(new object[] { "Macro", "3", "5", "7", "9", "11" });
            cmbFilterSize.Location = new Point(100, 15);
            cmbFilterSize.Size = new Size(120, 24);
            rdDilate.AutoSize = rdErode.AutoSize = rdOpen.AutoSize = rdClosed.AutoSize = true;
            rdDilate.Checked = true;
            rdDilate.Location = new Point(12, 55);
            rdDilate.Text = "Dilate";
            rdErode.Location = new Point(110, 55);
            rdErode.Text = "Erode";
            rdOpen.Location = new Point(210, 55);
            rdOpen.Text = "Open";
            rdClosed.Location = new Point(310, 55);
            rdClosed.Text = "Close";
            chkR.AutoSize = chkG.AutoSize = chkB.AutoSize = true;
            chkR.Checked = chkG.Checked = chkB.Checked = true;
            chkR.Location = new Point(240, 17);
            chkR.Text = "R";
            chkG.Location = new Point(290, 17);
            chkG.Text = "G";
            chkB.Location = new Point(340, 17);
            chkB.Text = "B";
            btnOK.Location = new Point(100, 95);
            btnOK.Size = new Size(120, 29);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new Point(240, 95);
            btnCancel.Size = new Size(120, 29);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            ClientSize = new Size(420, 137);
            Controls.Add(label1);
            Controls.Add(cmbFilterSize);
            Controls.Add(rdDilate);
            Controls.Add(rdErode);
            Controls.Add(rdOpen);
            Controls.Add(rdClosed);
            Controls.Add(chkR);
            Controls.Add(chkG);
            Controls.Add(chkB);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Erosion and dilation";
            Load += new EventHandler(frmImageErosionDilation_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
