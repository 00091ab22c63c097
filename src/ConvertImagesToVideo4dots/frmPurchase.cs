/*
 * Dialog shown when the licence has expired or the copy is not registered. The constructor picks
 * the headline from the message type and shows the two purchase info fields on separate lines. Buy
 * Now opens frmMain.PurchaseUrl through Process.Start. Enter Key stores the trimmed key and runs
 * LicenseChecker.ValidateLicense. The dialog closes only if that check throws nothing; otherwise
 * it shows the exception message and stays open.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Tells that the licence has expired or is a trial, opens the purchase page and takes a licence key.
    /// </summary>
    public class frmPurchase : CustomForm
    {
        private Label lblMessage;
        private Label lblPurchaseInfo;
        private Button btnBuyNow;
        private Label lblKey;
        private TextBox txtKey;
        private Button btnEnterKey;
        private Button btnClose;

        /// <param name="purchaseInfo1">The third field of the licence file.</param>
        /// <param name="purchaseInfo2">The fourth field of the licence file.</param>
        public frmPurchase(DisplayMessageType1 type, string purchaseInfo1, string purchaseInfo2)
        {
            InitializeComponent();
            // Every type other than License_Expired gets the not-registered text.
            if (type == DisplayMessageType1.License_Expired)
            {
                lblMessage.Text = StringDecoder.Translate("The license has expired.");
            }
            else
            {
                lblMessage.Text = StringDecoder.Translate("This copy is not registered.");
            }
            lblPurchaseInfo.Text = purchaseInfo1 + Environment.NewLine + purchaseInfo2;
        }

        private void btnBuyNow_Click(object sender, EventArgs e)
        {
            Process.Start(frmMain.PurchaseUrl);
        }

        /// <summary>
        /// The key is kept where the code keeps it (LicenseManager.LicenseKey) and the licence check of
        /// the running program decides: without a valid key file it refuses. Nothing is unlocked here.
        /// </summary>
        private void btnEnterKey_Click(object sender, EventArgs e)
        {
            LicenseManager.LicenseKey = txtKey.Text.Trim();
            try
            {
                LicenseChecker.ValidateLicense();
            }
            catch (Exception ex)
            {
                AppState.ShowError(ex.Message);
                return;
            }
            Close();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.lblPurchaseInfo = new Label();
            this.btnBuyNow = new Button();
            this.lblKey = new Label();
            this.txtKey = new TextBox();
            this.btnEnterKey = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Size = new Size(400, 20);
            this.lblMessage.Font = new Font(this.Font, FontStyle.Bold);

            this.lblPurchaseInfo.Location = new Point(12, 36);
            this.lblPurchaseInfo.Size = new Size(400, 40);

            this.btnBuyNow.Location = new Point(12, 80);
            this.btnBuyNow.Size = new Size(120, 25);
            this.btnBuyNow.BackColor = Color.Gold;
            this.btnBuyNow.Text = StringDecoder.Translate("Buy Now");
            this.btnBuyNow.Click += new EventHandler(this.btnBuyNow_Click);

            this.lblKey.Location = new Point(12, 120);
            this.lblKey.Size = new Size(400, 20);
            this.lblKey.Text = StringDecoder.Translate("License key") + ":";

            this.txtKey.Location = new Point(12, 142);
            this.txtKey.Size = new Size(400, 20);

            this.btnEnterKey.Location = new Point(12, 172);
            this.btnEnterKey.Size = new Size(120, 25);
            this.btnEnterKey.Text = StringDecoder.Translate("Enter Key");
            this.btnEnterKey.Click += new EventHandler(this.btnEnterKey_Click);

            this.btnClose.Location = new Point(327, 172);
            this.btnClose.Size = new Size(85, 25);
            this.btnClose.Text = StringDecoder.Translate("Close");
            this.btnClose.DialogResult = DialogResult.Cancel;

            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(424, 209);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblPurchaseInfo);
            this.Controls.Add(this.btnBuyNow);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.btnEnterKey);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
