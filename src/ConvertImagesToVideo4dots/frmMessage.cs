/*
 * A modal box that shows a short message (lblMsg) over a longer, read-only, scrollable text
 * (txtMsg), both set by the caller before it is shown. The OK button is both the accept and the
 * cancel button, so Enter and Escape both close it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// A message (lblMsg) above a longer text (txtMsg), e.g. the messages of an import.
    /// </summary>
    public class frmMessage : CustomForm
    {
        public Label lblMsg;
        public TextBox txtMsg;
        private Button btnOK;

        public frmMessage()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Callers join the lines with "\n"; a text box breaks lines only at "\r\n".
            txtMsg.Text = txtMsg.Text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            base.OnLoad(e);
        }

        private void InitializeComponent()
        {
            this.lblMsg = new Label();
            this.txtMsg = new TextBox();
            this.btnOK = new Button();
            this.SuspendLayout();

            this.lblMsg.Location = new Point(12, 9);
            this.lblMsg.AutoSize = true;
            this.lblMsg.MaximumSize = new Size(460, 0);

            this.txtMsg.Location = new Point(12, 110);
            this.txtMsg.Size = new Size(460, 150);
            this.txtMsg.Multiline = true;
            this.txtMsg.ReadOnly = true;
            this.txtMsg.ScrollBars = ScrollBars.Both;
            this.txtMsg.WordWrap = false;
            this.txtMsg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.btnOK.Location = new Point(387, 270);
            this.btnOK.Size = new Size(85, 25);
            this.btnOK.Text = StringDecoder.Translate("OK");
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(484, 307);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.btnOK);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
