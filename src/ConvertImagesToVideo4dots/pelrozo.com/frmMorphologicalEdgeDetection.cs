using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots.pelrozo.com
{
    public class frmMorphologicalEdgeDetection : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private ComboBox cmbFilterSize;

        public frmMorphologicalEdgeDetection()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }

        private void btnCancel_Click(object sender, EventArgs e) { DialogResult = DialogResult.Cancel; }

        private void frmMorphologicalEdgeDetection_Load(object sender, EventArgs e)
        {
            cmbFilterSize.SelectedIndex = 0;
            InLoading = false;
        }

        protected override void GetChanges()
        {
        }

        // Morphological gradient: the dilated picture minus the eroded one, channel by channel, so
        // only the borders between regions stay bright.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int size = int.Parse(cmbFilterSize.SelectedItem.ToString());
            Bitmap dilated = ExtBitmap13.DilateAndErodeFilter(bmp, size, ExtBitmap13.MorphologyType.Dilation, true, true, true);
            Bitmap eroded = ExtBitmap13.DilateAndErodeFilter(bmp, size, ExtBitmap13.MorphologyType.Erosion, true, true, true);
            byte[] p = ExtBitmap5.GetPixels(dilated), q = ExtBitmap5.GetPixels(eroded);
            for (int i = 0; i < p.Length; i++)
                if (i % 4 != 3) p[i] = (byte)(p[i] - q[i]);
            Bitmap result = ExtBitmap5.ToBitmap(p, bmp.Width, bmp.Height);
            dilated.Dispose();
            eroded.Dispose();
            bmp.Dispose();
            return result;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            cmbFilterSize = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "Filter size";
            cmbFilterSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilterSize.Items.AddRange(new object[] { "3", "5", "7", "9" });
            cmbFilterSize.Location = new Point(100, 15);
            cmbFilterSize.Size = new Size(120, 24);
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
            Controls.Add(cmbFilterSize);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Morphological edge detection";
            Load += new EventHandler(frmMorphologicalEdgeDetection_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
