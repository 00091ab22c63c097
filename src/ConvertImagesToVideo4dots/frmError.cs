using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Shows the messages collected while adding pictures.
    /// </summary>
    public class frmError : CustomForm
    {
        private TextBox txtError;
        private Button btnOK;

        public frmError(string title, string message)
        {
            InitializeComponent();
            this.Text = title;
            // The messages are joined with "\n"; a text box breaks lines only at "\r\n".
            txtError.Text = message.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        private void InitializeComponent()
        {
            this.txtError = new TextBox();
            this.btnOK = new Button();
            this.SuspendLayout();

            this.txtError.Location = new Point(12, 12);
            this.txtError.Size = new Size(460, 200);
            this.txtError.Multiline = true;
            this.txtError.ReadOnly = true;
            this.txtError.ScrollBars = ScrollBars.Both;
            this.txtError.WordWrap = false;
            this.txtError.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.btnOK.Location = new Point(387, 222);
            this.btnOK.Size = new Size(85, 25);
            this.btnOK.Text = StringDecoder.Translate("OK");
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(484, 259);
            this.Controls.Add(this.txtError);
            this.Controls.Add(this.btnOK);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
