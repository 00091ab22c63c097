using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Base of the editor's settings dialogs that preview their result on a small copy of the
    /// picture beside the settings. The editor reads the settings back after OK and renders them
    /// on the picture itself.
    /// </summary>
    public abstract class PreviewDialog : Form
    {
        /// <summary>
        /// The small copy the preview is rendered on; null until SetPicture, so the values a
        /// constructor sets in its controls before then start no preview.
        /// </summary>
        protected Bitmap thumb;

        /// <summary>
        /// The thumb's size over the picture's.
        /// </summary>
        protected float thumbScale;

        private PictureBox picPreview;

        /// <summary>
        /// Reads the controls into the dialog's public settings.
        /// </summary>
        protected abstract void GetValues();

        /// <summary>
        /// Renders the settings on a new bitmap made from thumb.
        /// </summary>
        protected abstract Image RenderPreview();

        /// <summary>
        /// The dialogs' settings: a fixed dialog, no maximise or minimise box, centred on the editor.
        /// </summary>
        protected void SetUpDialog(string text, Size clientSize)
        {
            Text = text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = clientSize;
        }

        /// <summary>
        /// Adds the preview right of the settings: at x left, width wide, 250 high.
        /// </summary>
        protected void AddPreview(int left, int width)
        {
            picPreview = new PictureBox { Location = new Point(left, 15), Size = new Size(width, 250), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            Controls.Add(picPreview);
        }

        /// <summary>
        /// Adds the OK button at x okLeft below the preview and the Cancel button beside it, also
        /// as the dialog's Enter and Escape buttons. OK reads the settings back first.
        /// </summary>
        protected void AddOkCancel(int okLeft, out Button btnOK, out Button btnCancel)
        {
            btnOK = new Button { Text = "OK", Location = new Point(okLeft, 285), Size = new Size(110, 29) };
            btnOK.Click += OnOkClick;
            btnCancel = new Button { Text = "Cancel", Location = new Point(okLeft + 120, 285), Size = new Size(110, 29) };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Makes the thumb of bmp, at most maxSide on its longer side, disposes bmp and shows the
        /// first preview.
        /// </summary>
        protected void SetPicture(Bitmap bmp, float maxSide)
        {
            thumbScale = Math.Min(1f, maxSide / Math.Max(bmp.Width, bmp.Height));
            thumb = new Bitmap(bmp, Math.Max(1, (int)(bmp.Width * thumbScale)), Math.Max(1, (int)(bmp.Height * thumbScale)));
            bmp.Dispose();
            OnChanged(null, null);
        }

        /// <summary>
        /// Renders the preview anew from the controls, once the thumb exists.
        /// </summary>
        protected void OnChanged(object sender, EventArgs e)
        {
            if (thumb == null) return;
            GetValues();
            Image old = picPreview.Image;
            picPreview.Image = RenderPreview();
            if (old != null) old.Dispose();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            GetValues();
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (thumb != null) thumb.Dispose();
                if (picPreview != null && picPreview.Image != null) picPreview.Image.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
