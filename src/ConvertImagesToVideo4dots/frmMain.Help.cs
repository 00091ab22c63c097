using System;
using System.Diagnostics;
using System.Web;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    public partial class frmMain
    {
        /// <summary>
        /// The page the share links pass on: the program's web site (OpenWebsiteClicked).
        /// </summary>
        internal const string ShareUrl = "http://www.media-shop.example/photo-slideshow-maker";

        /// <summary>
        /// The purchase page the code names (the message of backgroundWorker1_RunWorkerCompleted).
        /// </summary>
        internal const string PurchaseUrl = "http://www.vendor.example/purchase/?appID=IC";

        private void ShowHelpClicked(object sender, EventArgs e)
        {
            // The code names no help page other than the tutorial.
            OpenTutorialClicked(sender, e);
        }

        private void ShareOnFacebookClicked(object sender, EventArgs e)
        {
            Process.Start("http://www.facebook.com/sharer.php?u=" + HttpUtility.UrlEncode(ShareUrl));
        }

        private void ShareOnTwitterClicked(object sender, EventArgs e)
        {
            Process.Start("http://twitter.com/intent/tweet?url=" + HttpUtility.UrlEncode(ShareUrl));
        }

        private void ShareOnGooglePlusClicked(object sender, EventArgs e)
        {
            Process.Start("https://plus.google.com/share?url=" + HttpUtility.UrlEncode(ShareUrl));
        }

        private void ShareOnLinkedInClicked(object sender, EventArgs e)
        {
            Process.Start("http://www.linkedin.com/shareArticle?mini=true&url=" + HttpUtility.UrlEncode(ShareUrl));
        }

        private void ShareByEmailClicked(object sender, EventArgs e)
        {
            // The same mail message the start's "/mailto:" argument opens.
            Process.Start("mailto:" + HttpUtility.UrlEncode(AppState.MailAddress));
        }

        private void BuyNowClicked(object sender, EventArgs e)
        {
            Process.Start(PurchaseUrl);
        }

        private void EnterLicenseKeyClicked(object sender, EventArgs e)
        {
            // The program runs, so the licence has not expired; the purchase details are in the
            // licence file only.
            frmPurchase purchase = new frmPurchase(DisplayMessageType1.License_N_Days_Remaining, "", "");
            purchase.ShowDialog(this);
        }

        /// <summary>
        /// Started by LicenseManager.ValidateLicense once the window is up: the licence check of the
        /// running program, once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            CheckLicense();
        }

        private void tmrFirstRun_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on its own, also when the window was started without timer1 (the trial): the
        /// licence check every 30 seconds.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            CheckLicense();
        }

        /// <summary>
        /// LicenseChecker.ValidateLicense ends the program itself when the trial is over; it throws
        /// when there is no valid key file, and then the window closes with its message.
        /// </summary>
        private void CheckLicense()
        {
            try
            {
                LicenseChecker.ValidateLicense();
            }
            catch (Exception ex)
            {
                timer1.Enabled = false;
                timer3.Enabled = false;
                AppState.ShowError(ex.Message);
                Close();
            }
        }

        private void OnImageMenuCropClick(object sender, EventArgs e)
        {
        }

        private void OnLanguageClick(object sender, EventArgs e)
        {
            frmLanguage language = new frmLanguage();
            language.ShowDialog(this);
        }
    }
}
