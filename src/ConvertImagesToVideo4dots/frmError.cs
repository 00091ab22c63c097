using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Shows the messages collected while adding pictures: frmMessage's text box and OK button,
    /// with the title given and no message above the text.
    /// </summary>
    public class frmError : frmMessage
    {
        public frmError(string title, string message)
        {
            this.Text = title;
            this.txtMsg.Text = message;
            this.lblMsg.Visible = false;
            this.ClientSize = new Size(484, 259);
            this.txtMsg.Bounds = new Rectangle(12, 12, 460, 200);
        }
    }
}
