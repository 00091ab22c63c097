/*
 * Dialog for sharpening a bitmap: the user picks a filter from a drop-down and an intensity from a
 * slider. Apply and GetChanges override IWorkForm members, and the InLoading flag keeps Apply from
 * filtering until the Load handler has run.
 */
using System;
using System.Windows.Forms;
using Licensing;
using System.Drawing;
namespace ConvertImagesToVideo4dots {
	public class frmImageUnsharpMask: IWorkForm {
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		public System.Windows.Forms.ComboBox cmbEdgeDetection;
		public System.Windows.Forms.TrackBar trcIntensity;
		public System.Windows.Forms.Label lblIntensity;
		private System.ComponentModel.IContainer components = null;

		public frmImageUnsharpMask()
		{
			InitializeComponent();
		}

		void  BtnCancelClick(object sender, EventArgs e){ this.DialogResult = DialogResult.Cancel; }
		void  BtnOKClick(object sender, EventArgs e){ this.DialogResult = DialogResult.OK; }
		/// <summary>
		/// Selects the second item, "Unsharp Gaussian 3x3", before clearing InLoading, so the first
		/// filtered result already has a valid selection.
		/// </summary>
		void  FrmImageUnsharpMaskLoad(object sender, EventArgs e){ cmbEdgeDetection.SelectedIndex = 1; this.InLoading = false;	}
		void  _TrackBarHueScroll(object sender, EventArgs e) { }
		protected override void GetChanges()
		{
			// Shows the slider value as a percentage, for example 150 becomes "150%".
			lblIntensity.Text = this.trcIntensity.Value.ToString() + "%";
		}
		
		protected override Bitmap Apply(Bitmap bmp)
		{
			// While loading, returns an unfiltered copy instead.
			if( this.InLoading ) return (Bitmap)bmp.Clone();
			Bitmap bmpUnshape1 = null;
			// The slider runs from 0 to 300, so amount runs from 0.0 to 3.0; the default of 100
			// gives 1.0.
			float amount = this.trcIntensity.Value / 100.0f;

			if( bmp != null ) {
				if (cmbEdgeDetection.SelectedItem.ToString() == "Laplacian 3x3" ) {
					// The "Laplacian 3x3" choice yields an unchanged copy.
					bmpUnshape1 = (Bitmap)bmp.Clone();
				} else if( cmbEdgeDetection.SelectedItem.ToString() == "Unsharp Gaussian 3x3" ) {
					bmpUnshape1 = UnsharpMaskFilters.UnsharpGaussian3x3(bmp, amount);
				} else if( cmbEdgeDetection.SelectedItem.ToString() == "Unsharp Gaussian 5x5" ) {
					bmpUnshape1 = UnsharpMaskFilters.UnsharpGaussian5x5(bmp, amount);
				} else if( cmbEdgeDetection.SelectedItem.ToString() == "Unsharp Mean 3x3" ) {
					bmpUnshape1 = UnsharpMaskFilters.UnsharpMean3x3(bmp, amount);
				} else if( cmbEdgeDetection.SelectedItem.ToString() == "Unsharp Mean 5x5" ) {
					bmpUnshape1 = UnsharpMaskFilters.UnsharpMean5x5(bmp, amount);
				}
			}

			// Hands back a clone and disposes the filter's bitmap.
			Bitmap newBmp = (Bitmap) bmpUnshape1.Clone();
			bmpUnshape1.Dispose();

			return newBmp;
		}
		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImageUnsharpMask));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.cmbEdgeDetection = new System.Windows.Forms.ComboBox();
			this.trcIntensity = new System.Windows.Forms.TrackBar();
			this.lblIntensity = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trcIntensity)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnCancel.Image = ImageResources.exit;
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(196, 115);
			this.btnCancel.Name = StringTable.Get(1586);
			this.btnCancel.Size = new System.Drawing.Size(135, 29);
			this.btnCancel.TabIndex = 55;
			this.btnCancel.Text = StringTable.Get(14870);
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnOK.Image = ImageResources.check;
			this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOK.Location = new System.Drawing.Point(46, 115);
			this.btnOK.Name = StringTable.Get(1575);
			this.btnOK.Size = new System.Drawing.Size(135, 29);
			this.btnOK.TabIndex = 54;
			this.btnOK.Text = StringTable.Get(14883);
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
			// 
			// cmbEdgeDetection
			// 
			this.cmbEdgeDetection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEdgeDetection.Font = new System.Drawing.Font(StringTable.Get(14621), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.cmbEdgeDetection.FormattingEnabled = true;
			this.cmbEdgeDetection.Items.AddRange(new object[] {
				"Laplacian 3x3",
				"Unsharp Gaussian 3x3",
				"Unsharp Gaussian 5x5",
				"Unsharp Mean 3x3",
				"Unsharp Mean 5x5"});
			this.cmbEdgeDetection.Location = new System.Drawing.Point(25, 12);
			this.cmbEdgeDetection.Name = StringTable.Get(18339);
			this.cmbEdgeDetection.Size = new System.Drawing.Size(309, 24);
			this.cmbEdgeDetection.TabIndex = 70;
			// 
			// trcIntensity
			// 
			this.trcIntensity.Location = new System.Drawing.Point(25, 56);
			this.trcIntensity.Maximum = 300;
			this.trcIntensity.Name = StringTable.Get(46070);
			this.trcIntensity.Size = new System.Drawing.Size(309, 45);
			this.trcIntensity.TabIndex = 72;
			this.trcIntensity.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trcIntensity.Value = 100;
			this.trcIntensity.Scroll += new System.EventHandler(this._TrackBarHueScroll);
			// 
			// lblIntensity
			// 
			this.lblIntensity.AutoSize = true;
			this.lblIntensity.BackColor = System.Drawing.Color.Transparent;
			this.lblIntensity.Font = new System.Drawing.Font(StringTable.Get(14621), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.lblIntensity.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblIntensity.Location = new System.Drawing.Point(340, 56);
			this.lblIntensity.Name = StringTable.Get(46095);
			this.lblIntensity.Size = new System.Drawing.Size(45, 16);
			this.lblIntensity.TabIndex = 73;
			this.lblIntensity.Text = StringTable.Get(15374);
			// 
			// frmImageUnsharpMask
			// 
			this.ClientSize = new System.Drawing.Size(406, 160);
			this.Controls.Add(this.lblIntensity);
			this.Controls.Add(this.trcIntensity);
			this.Controls.Add(this.cmbEdgeDetection);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.Get(14931))));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.Get(46120);
			this.Text = StringTable.Get(46159);
			this.Load += new System.EventHandler(this.FrmImageUnsharpMaskLoad);
			((System.ComponentModel.ISupportInitialize)(this.trcIntensity)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
