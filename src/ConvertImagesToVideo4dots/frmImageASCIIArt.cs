/*
 * Renders a picture as ASCII art in cells from 4 to 32 pixels, starting at 8. Apply averages each
 * cell's brightness and draws one monospaced character for it on a new white bitmap of the same
 * size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmImageASCIIArt : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        private TrackBar trcCharSize;
        private Label lblCharSize;

        public frmImageASCIIArt()
        {
            InitializeComponent();
        }

        protected override void GetChanges()
        {
            lblCharSize.Text = trcCharSize.Value.ToString();
        }

        // ASCII art: the picture is cut into squares of the character size; each square's mean
        // brightness picks a character from dense to sparse ("@" for the darkest, a space for the
        // brightest), drawn in black on white.
        protected override Bitmap Apply(Bitmap bmp)
        {
            const string ramp = "@%#*+=-:. ";
            int size = trcCharSize.Value, w = bmp.Width, h = bmp.Height;
            byte[] gray = Convolution.GetPixels(bmp, true);
            Bitmap result = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(result))
            using (Font font = new Font(FontFamily.GenericMonospace, size, GraphicsUnit.Pixel))
            {
                g.Clear(Color.White);
                for (int y = 0; y < h; y += size)
                    for (int x = 0; x < w; x += size)
                    {
                        int sum = 0, n = 0;
                        // Cells at the right and bottom edges are clipped to the picture, and n
                        // counts only the pixels inside them.
                        for (int v = y; v < Math.Min(h, y + size); v++)
                            for (int u = x; u < Math.Min(w, x + size); u++, n++) sum += gray[(v * w + u) * 4];
                        // Example: a mean of 128 gives 128 * 9 / 255 = 4 in integer steps, the "+"
                        // of the ramp; 255 gives index 9, the space.
                        g.DrawString(ramp[sum / n * (ramp.Length - 1) / 255].ToString(), font, Brushes.Black, x, y, StringFormat.GenericTypographic);
                    }
            }
            return result;
        }

        private void InitializeComponent()
        {
            trcCharSize = AddTrackBarRow("Character size", 12, 4, 32, 8, out lblCharSize);
            AddOkCancel(70, out btnOK, out btnCancel);
            SetUpDialog("ASCII art", 112);
        }
    }
}
