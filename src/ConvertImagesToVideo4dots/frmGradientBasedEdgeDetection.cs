/*
 * A dialog for configuring a gradient edge-detection filter, which turns its controls into
 * arguments for GradientEdgeFilters.GradientBasedEdgeDetectionFilter. Load fills the filter combo
 * box, and GetChanges copies the slider values into their labels. Apply reads the current filter
 * type, derivative level, per-channel factors and threshold, and returns a new bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    public class frmGradientBasedEdgeDetection : IWorkForm
    {
        private Button btnCancel;
        private Button btnOK;
        public ComboBox cmbFilterType;
        public Label label1;
        public RadioButton rdSecondDerivative;
        public RadioButton rdFirstDerivative;
        public Label lblThreshold;
        public TrackBar trcThreshold;
        public Label label2;
        public Label label5;
        public Label label4;
        public Label label3;
        public Label lblBlueValue;
        public TrackBar trcBlueValue;
        public Label lblGreenValue;
        public TrackBar trcGreenValue;
        public Label lblRedValue;
        public TrackBar trcRedValue;
        private IContainer components = null;

        public frmGradientBasedEdgeDetection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When the form is shown with ShowDialog, setting DialogResult closes it and returns
        /// Cancel to the caller.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Only labels are updated here. For example, a red slider at 150 shows "150 %" and a
        /// threshold at 100 shows "100".
        /// </summary>
        protected override void GetChanges()
        {
            lblBlueValue.Text = trcBlueValue.Value.ToString() + " %";
            lblGreenValue.Text = trcGreenValue.Value.ToString() + " %";
            lblRedValue.Text = trcRedValue.Value.ToString() + " %";
            lblThreshold.Text = trcThreshold.Value.ToString();
        }

        /// <summary>
        /// Percent sliders become factors by dividing by 100, so 150 gives 1.5f. The threshold
        /// maximum of 200 fits in a byte, so its cast keeps the value.
        /// </summary>
        protected override Bitmap Apply(Bitmap bmp)
        {
            Bitmap newBitmap = null;
            // Enum.Parse works because the combo holds enum values whose ToString gives their
            // names. Load selects an item, so SelectedItem is set once the form has loaded.
            GradientEdgeFilters.EdgeFilterType edgeFilterType = (GradientEdgeFilters.EdgeFilterType)Enum.Parse
                (typeof(GradientEdgeFilters.EdgeFilterType), cmbFilterType.SelectedItem.ToString());
            // Second derivative is used whenever the first-derivative button is not checked.
            GradientEdgeFilters.DerivativeLevel derivativeLevel = (rdFirstDerivative.Checked
                ? GradientEdgeFilters.DerivativeLevel.FirstDerivative : GradientEdgeFilters.DerivativeLevel.SecondDerivative);

            if (edgeFilterType == GradientEdgeFilters.EdgeFilterType.None)
                newBitmap = (Bitmap)bmp.Clone();
            else
                newBitmap = GradientEdgeFilters.GradientBasedEdgeDetectionFilter
                    (bmp, edgeFilterType, derivativeLevel, trcRedValue.Value / 100f, 
                    trcGreenValue.Value / 100f, trcBlueValue.Value / 100f,
                    (byte)trcThreshold.Value);
    
            // With None, newBitmap is a copy of bmp, so the Dispose below never reaches the
            // caller's bitmap. Only the clone survives.
            Bitmap Clone = (Bitmap)newBitmap.Clone();
            newBitmap.Dispose();

            return Clone ;
        }

        /// <summary>
        /// Index 1 in this order is EdgeDetectMono, which becomes the initial choice.
        /// </summary>
        private void frmGradientBasedEdgeDetection_Load(object sender, EventArgs e)
        {
            cmbFilterType.Items.Add(GradientEdgeFilters.EdgeFilterType.None);
            cmbFilterType.Items.Add(GradientEdgeFilters.EdgeFilterType.EdgeDetectMono);
            cmbFilterType.Items.Add(GradientEdgeFilters.EdgeFilterType.EdgeDetectGradient);
            cmbFilterType.Items.Add(GradientEdgeFilters.EdgeFilterType.Sharpen);
            cmbFilterType.Items.Add(GradientEdgeFilters.EdgeFilterType.SharpenGradient);
            cmbFilterType.SelectedIndex = 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The colour sliders run from 0 to 300 and start at 100, a factor of 1.0. The threshold
        /// runs from 0 to 200 and starts at 100, and first derivative starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGradientBasedEdgeDetection));
            label5 = new Label();
            label4 = new Label();
            label3 = new Label();
            lblBlueValue = new Label();
            trcBlueValue = new TrackBar();
            lblGreenValue = new Label();
            trcGreenValue = new TrackBar();
            lblRedValue = new Label();
            trcRedValue = new TrackBar();
            lblThreshold = new Label();
            trcThreshold = new TrackBar();
            label2 = new Label();
            rdSecondDerivative = new RadioButton();
            rdFirstDerivative = new RadioButton();
            cmbFilterType = new ComboBox();
            label1 = new Label();
            btnCancel = new Button();
            btnOK = new Button();
            ((ISupportInitialize)(trcBlueValue)).BeginInit();
            ((ISupportInitialize)(trcGreenValue)).BeginInit();
            ((ISupportInitialize)(trcRedValue)).BeginInit();
            ((ISupportInitialize)(trcThreshold)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BackColor = Color.Transparent;
            label5.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            label5.ForeColor = Color.DarkBlue;
            label5.Location = new Point(480, 114);
            label5.Name = StringTable.Get(14580);
            label5.Size = new Size(18, 16);
            label5.TabIndex = 99;
            label5.Text = StringTable.Get(15340);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            label4.ForeColor = Color.DarkBlue;
            label4.Location = new Point(479, 63);
            label4.Name = StringTable.Get(14502);
            label4.Size = new Size(19, 16);
            label4.TabIndex = 98;
            label4.Text = StringTable.Get(15343);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = Color.Transparent;
            label3.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            label3.ForeColor = Color.DarkBlue;
            label3.Location = new Point(479, 12);
            label3.Name = StringTable.Get(14372);
            label3.Size = new Size(19, 16);
            label3.TabIndex = 97;
            label3.Text = StringTable.Get(15346);
            // 
            // lblBlueValue
            // 
            lblBlueValue.AutoSize = true;
            lblBlueValue.BackColor = Color.Transparent;
            lblBlueValue.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            lblBlueValue.ForeColor = Color.DarkBlue;
            lblBlueValue.Location = new Point(819, 114);
            lblBlueValue.Name = StringTable.Get(15349);
            lblBlueValue.Size = new Size(45, 16);
            lblBlueValue.TabIndex = 96;
            lblBlueValue.Text = StringTable.Get(15374);
            // 
            // trcBlueValue
            // 
            trcBlueValue.Location = new Point(504, 114);
            trcBlueValue.Maximum = 300;
            trcBlueValue.Name = StringTable.Get(15383);
            trcBlueValue.Size = new Size(309, 45);
            trcBlueValue.TabIndex = 95;
            trcBlueValue.TickStyle = TickStyle.None;
            trcBlueValue.Value = 100;
            // 
            // lblGreenValue
            // 
            lblGreenValue.AutoSize = true;
            lblGreenValue.BackColor = Color.Transparent;
            lblGreenValue.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            lblGreenValue.ForeColor = Color.DarkBlue;
            lblGreenValue.Location = new Point(819, 63);
            lblGreenValue.Name = StringTable.Get(15408);
            lblGreenValue.Size = new Size(45, 16);
            lblGreenValue.TabIndex = 94;
            lblGreenValue.Text = StringTable.Get(15374);
            // 
            // trcGreenValue
            // 
            trcGreenValue.Location = new Point(504, 63);
            trcGreenValue.Maximum = 300;
            trcGreenValue.Name = StringTable.Get(15435);
            trcGreenValue.Size = new Size(309, 45);
            trcGreenValue.TabIndex = 93;
            trcGreenValue.TickStyle = TickStyle.None;
            trcGreenValue.Value = 100;
            // 
            // lblRedValue
            // 
            lblRedValue.AutoSize = true;
            lblRedValue.BackColor = Color.Transparent;
            lblRedValue.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            lblRedValue.ForeColor = Color.DarkBlue;
            lblRedValue.Location = new Point(819, 12);
            lblRedValue.Name = StringTable.Get(15462);
            lblRedValue.Size = new Size(45, 16);
            lblRedValue.TabIndex = 92;
            lblRedValue.Text = StringTable.Get(15374);
            // 
            // trcRedValue
            // 
            trcRedValue.Location = new Point(504, 12);
            trcRedValue.Maximum = 300;
            trcRedValue.Name = StringTable.Get(15485);
            trcRedValue.Size = new Size(309, 45);
            trcRedValue.TabIndex = 91;
            trcRedValue.TickStyle = TickStyle.None;
            trcRedValue.Value = 100;
            // 
            // lblThreshold
            // 
            lblThreshold.AutoSize = true;
            lblThreshold.BackColor = Color.Transparent;
            lblThreshold.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            lblThreshold.ForeColor = Color.DarkBlue;
            lblThreshold.Location = new Point(339, 83);
            lblThreshold.Name = StringTable.Get(15560);
            lblThreshold.Size = new Size(16, 16);
            lblThreshold.TabIndex = 90;
            lblThreshold.Text = StringTable.Get(13507);
            // 
            // trcThreshold
            // 
            trcThreshold.Location = new Point(166, 83);
            trcThreshold.Maximum = 200;
            trcThreshold.Name = StringTable.Get(15229);
            trcThreshold.Size = new Size(167, 45);
            trcThreshold.TabIndex = 89;
            trcThreshold.TickStyle = TickStyle.None;
            trcThreshold.Value = 100;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            label2.ForeColor = Color.DarkBlue;
            label2.Location = new Point(18, 83);
            label2.Name = StringTable.Get(14247);
            label2.Size = new Size(82, 16);
            label2.TabIndex = 88;
            label2.Text = StringTable.Get(15254);
            // 
            // rdSecondDerivative
            // 
            rdSecondDerivative.AutoSize = true;
            rdSecondDerivative.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            rdSecondDerivative.ForeColor = Color.DarkBlue;
            rdSecondDerivative.Location = new Point(154, 50);
            rdSecondDerivative.Name = StringTable.Get(19287);
            rdSecondDerivative.Size = new Size(154, 20);
            rdSecondDerivative.TabIndex = 87;
            rdSecondDerivative.Text = StringTable.Get(19324);
            rdSecondDerivative.UseVisualStyleBackColor = true;
            // 
            // rdFirstDerivative
            // 
            rdFirstDerivative.AutoSize = true;
            rdFirstDerivative.Checked = true;
            rdFirstDerivative.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            rdFirstDerivative.ForeColor = Color.DarkBlue;
            rdFirstDerivative.Location = new Point(24, 50);
            rdFirstDerivative.Name = StringTable.Get(19359);
            rdFirstDerivative.Size = new Size(131, 20);
            rdFirstDerivative.TabIndex = 86;
            rdFirstDerivative.TabStop = true;
            rdFirstDerivative.Text = StringTable.Get(19394);
            rdFirstDerivative.UseVisualStyleBackColor = true;
            // 
            // cmbFilterType
            // 
            cmbFilterType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilterType.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
            cmbFilterType.FormattingEnabled = true;
            cmbFilterType.Location = new Point(166, 12);
            cmbFilterType.Name = StringTable.Get(15508);
            cmbFilterType.Size = new Size(171, 24);
            cmbFilterType.TabIndex = 70;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Font = new Font(StringTable.Get(14621), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            label1.ForeColor = Color.DarkBlue;
            label1.Location = new Point(24, 15);
            label1.Name = StringTable.Get(14281);
            label1.Size = new Size(87, 16);
            label1.TabIndex = 69;
            label1.Text = StringTable.Get(15535);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.Image = ImageResources.exit;
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.Location = new Point(412, 174);
            btnCancel.Name = StringTable.Get(1586);
            btnCancel.Size = new Size(135, 29);
            btnCancel.TabIndex = 55;
            btnCancel.Text = StringTable.Get(14870);
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOK.Image = ImageResources.check;
            btnOK.ImageAlign = ContentAlignment.MiddleLeft;
            btnOK.Location = new Point(262, 174);
            btnOK.Name = StringTable.Get(1575);
            btnOK.Size = new Size(135, 29);
            btnOK.TabIndex = 54;
            btnOK.Text = StringTable.Get(14883);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // frmGradientBasedEdgeDetection
            // 
            ClientSize = new Size(858, 211);
            this.Controls.Add(label5);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(lblBlueValue);
            this.Controls.Add(trcBlueValue);
            this.Controls.Add(lblGreenValue);
            this.Controls.Add(trcGreenValue);
            this.Controls.Add(lblRedValue);
            this.Controls.Add(trcRedValue);
            this.Controls.Add(lblThreshold);
            this.Controls.Add(trcThreshold);
            this.Controls.Add(label2);
            this.Controls.Add(rdSecondDerivative);
            this.Controls.Add(rdFirstDerivative);
            this.Controls.Add(cmbFilterType);
            this.Controls.Add(label1);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOK);
            Icon = (Icon)resources.GetObject(StringTable.Get(14931));
            this.Name = StringTable.Get(19427);
            this.Text = StringTable.Get(19486);
            Load += new EventHandler(frmGradientBasedEdgeDetection_Load);
            ((ISupportInitialize)(trcBlueValue)).EndInit();
            ((ISupportInitialize)(trcGreenValue)).EndInit();
            ((ISupportInitialize)(trcRedValue)).EndInit();
            ((ISupportInitialize)(trcThreshold)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
