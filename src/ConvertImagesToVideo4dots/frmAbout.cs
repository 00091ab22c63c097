/*
 * Shows the About dialog, filled with the product name, the version and the licence date held in
 * the static LDT, with its fixed words translated through StringDecoder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// The program's name, version and licence date.
    /// </summary>
    public class frmAbout : CustomForm
    {
        /// <summary>
        /// The licence date, as LicenseManager and LicenseChecker read it from the licence file.
        /// </summary>
        public static string LDT;

        private Label lblProduct;
        private Label lblVersion;
        private Label lblLicenseDate;
        private Button btnOK;

        public frmAbout()
        {
            InitializeComponent();
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = StringDecoder.Translate("Version") + " " + AppState.Version;
            lblLicenseDate.Text = StringDecoder.Translate("License date") + ": " + LDT;
        }

        /// <summary>
        /// OK is both the accept and the cancel button, so Enter and Escape both close the dialog
        /// with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblVersion = new Label();
            this.lblLicenseDate = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();

            this.lblProduct.Location = new Point(12, 12);
            this.lblProduct.Size = new Size(320, 20);
            this.lblProduct.Font = new Font(this.Font, FontStyle.Bold);

            this.lblVersion.Location = new Point(12, 40);
            this.lblVersion.Size = new Size(320, 20);

            this.lblLicenseDate.Location = new Point(12, 64);
            this.lblLicenseDate.Size = new Size(320, 20);

            this.btnOK.Location = new Point(247, 96);
            this.btnOK.Size = new Size(85, 25);
            this.btnOK.Text = StringDecoder.Translate("OK");
            this.btnOK.DialogResult = DialogResult.OK;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(344, 133);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblLicenseDate);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringDecoder.Translate("About");
            this.ResumeLayout(false);
        }
    }
}
