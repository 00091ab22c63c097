using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Offers the difference-of-Gaussians variants; the editor reads cmbEdgeDetection after OK and
    /// filters and loads the picture itself, so this dialog only asks.
    /// </summary>
    public class frmDifferenceOfGaussians : Form
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        public ComboBox cmbEdgeDetection;

        public frmDifferenceOfGaussians()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmDifferenceOfGaussians_Load(object sender, EventArgs e) { cmbEdgeDetection.SelectedIndex = 1; }

        private void InitializeComponent()
        {
            label1 = new Label();
            cmbEdgeDetection = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "Filter";
            cmbEdgeDetection.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEdgeDetection.Items.AddRange(new object[] { "Macro", "Type1", "Type2", "Type3", "Type4", "Type5", "Type6" });
            cmbEdgeDetection.Location = new Point(100, 15);
            cmbEdgeDetection.Size = new Size(120, 24);
            btnOK.Location = new Point(100, 60);
            btnOK.Size = new Size(120, 29);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new Point(240, 60);
            btnCancel.Size = new Size(120, 29);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            ClientSize = new Size(420, 102);
            Controls.Add(label1);
            Controls.Add(cmbEdgeDetection);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Difference of Gaussians";
            Load += new EventHandler(frmDifferenceOfGaussians_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
