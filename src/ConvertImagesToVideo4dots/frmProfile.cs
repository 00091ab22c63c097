/*
 * Small fixed dialog that asks for a profile name and a category. The string constructor fills in
 * the name. The caller reads txtProfileName and cmbCategory, which are public, after the dialog
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Asks for the name and category of a new output format profile, or of the profile being edited.
    /// </summary>
    public class frmProfile : CustomForm
    {
        public TextBox txtProfileName;
        public ComboBox cmbCategory;
        private Label lblProfileName;
        private Label lblCategory;
        private Button btnOK;
        private Button btnCancel;

        public frmProfile(bool isNew)
        {
            InitializeComponent();
        }

        public frmProfile(string profileName)
            : this(false)
        {
            txtProfileName.Text = profileName;
        }

        /// <summary>
        /// Setting DialogResult on a form shown modally closes it with that result.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblProfileName = new Label();
            this.txtProfileName = new TextBox();
            this.lblCategory = new Label();
            this.cmbCategory = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblProfileName.Location = new Point(12, 15);
            this.lblProfileName.Size = new Size(80, 20);
            this.lblProfileName.Text = StringDecoder.Translate("Profile");
            this.txtProfileName.Location = new Point(100, 12);
            this.txtProfileName.Size = new Size(220, 20);
            this.lblCategory.Location = new Point(12, 45);
            this.lblCategory.Size = new Size(80, 20);
            this.lblCategory.Text = StringDecoder.Translate("Category");
            this.cmbCategory.Location = new Point(100, 42);
            this.cmbCategory.Size = new Size(220, 21);

            this.btnOK.Location = new Point(154, 78);
            this.btnOK.Size = new Size(80, 25);
            this.btnOK.Text = StringDecoder.Translate("OK");
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(240, 78);
            this.btnCancel.Size = new Size(80, 25);
            this.btnCancel.Text = StringDecoder.Translate("Cancel");
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.ClientSize = new Size(332, 115);
            this.Controls.Add(this.lblProfileName);
            this.Controls.Add(this.txtProfileName);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.cmbCategory);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringDecoder.Translate("Profile");
            this.ResumeLayout(false);
        }
    }
}
