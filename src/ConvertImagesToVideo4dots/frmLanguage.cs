/*
 * Holds the languages on offer and the one in use, and lets the user pick one. SetLanguages fills
 * the static table, and SetLanguage applies Language as the thread's UI culture, falling back to
 * English. The dialog lists each table entry with its flag; on OK it stores the pick and applies
 * it. The table must be filled before the dialog is built, or the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// The languages offered, each with its flag, and the one in use.
    /// </summary>
    public class frmLanguage : CustomForm
    {
        /// <summary>
        /// The languages offered (culture name) and the FlagResources name of their flags.
        /// </summary>
        internal static Dictionary<string, string> Languages = new Dictionary<string, string>();

        /// <summary>
        /// The language in use; StringDecoder.Translate follows it. At the start: the system's, if offered.
        /// </summary>
        public static string Language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

        private ImageComboBox cmbLanguage;
        private ImageList imlFlags;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// English as written is the only text the program has, so it is the only language offered.
        /// </summary>
        public static void SetLanguages()
        {
            Languages.Clear();
            Languages.Add("en", "flag_great_britain");
        }

        /// <summary>
        /// This must follow SetLanguages, because with an empty table any Language becomes "en".
        /// </summary>
        public static void SetLanguage()
        {
            if (!Languages.ContainsKey(Language))
            {
                Language = "en";
            }
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(Language);
        }

        public frmLanguage()
        {
            InitializeComponent();
            foreach (KeyValuePair<string, string> language in Languages)
            {
                imlFlags.Images.Add((Bitmap)FlagResources.ResourceManager.GetObject(language.Value));
                // Each item's image index is the flag just added, so list position, image position
                // and table order stay in step.
                cmbLanguage.Items.Add(new ImageComboItem(CultureInfo.GetCultureInfo(language.Key).NativeName, imlFlags.Images.Count - 1));
                if (language.Key == Language)
                {
                    cmbLanguage.SelectedIndex = cmbLanguage.Items.Count - 1;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK without a pick keeps the current language.
            if (cmbLanguage.SelectedIndex >= 0)
            {
                // The list position maps back to a key through the table's enumeration order, the
                // order the constructor added the items in. This holds only while the table is not
                // changed as the dialog is open.
                Language = new List<string>(Languages.Keys)[cmbLanguage.SelectedIndex];
                SetLanguage();
            }
        }

        private void InitializeComponent()
        {
            this.cmbLanguage = new ImageComboBox();
            this.imlFlags = new ImageList();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.imlFlags.ImageSize = new Size(16, 16);
            this.imlFlags.ColorDepth = ColorDepth.Depth32Bit;

            this.cmbLanguage.Images = this.imlFlags;
            this.cmbLanguage.Location = new Point(12, 12);
            this.cmbLanguage.Size = new Size(260, 21);

            this.btnOK.Location = new Point(96, 48);
            this.btnOK.Size = new Size(85, 25);
            this.btnOK.Text = StringDecoder.Translate("OK");
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.Location = new Point(187, 48);
            this.btnCancel.Size = new Size(85, 25);
            this.btnCancel.Text = StringDecoder.Translate("Cancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 85);
            this.Controls.Add(this.cmbLanguage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringDecoder.Translate("Language");
            this.ResumeLayout(false);
        }
    }
}
