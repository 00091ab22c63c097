using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    public partial class frmMain
    {
        /// <summary>
        /// Replaces the picture the editor shows; the Bmp setter keeps the old one for undo.
        /// </summary>
        public void LoadNewImage(Bitmap bmp)
        {
            // Undo and redo hand in the bitmap of their own slot, which the Bmp setter disposes,
            // so a copy of it is loaded.
            if (bmp == MainImageArgs._UndoBmp || bmp == MainImageArgs._RedoBmp) bmp = (Bitmap)bmp.Clone();
            MainImageArgs.Bmp = bmp;
            frmImage.Instance.picMain.Invalidate();
        }
    }
}
