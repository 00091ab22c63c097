/*
 * Keeps the bitmaps behind an image editing view: the current image, a one-step undo and redo
 * copy, a work copy and selection copies. Each bitmap property setter disposes the bitmap it
 * replaces and forces a garbage collection before storing the new one. The caller therefore hands
 * ownership over on assignment and must not assign the bitmap already held. Replacing Bmp moves a
 * clone of the old image into UndoBmp and clears RedoBmp. The image, undo, redo and work setters
 * also update menu state on, or repaint, the shared frmImage.Instance.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;


namespace ConvertImagesToVideo4dots
{
    public class ImageArgs
    {
     
        /// <summary>
        /// These stay -1 until other code assigns them.
        /// </summary>
        public int PaintedWidth = -1;
        public int PaintedHeight = -1;
        public int PaintedLeft = -1;
        public int PaintedTop = -1;

        /// <summary>
        /// Original Image
        /// </summary>
        public Bitmap _Bmp = null;

        /// <summary>
        /// Writing these fields directly skips the dispose and menu updates done by the matching
        /// properties.
        /// </summary>
        public Bitmap _UndoBmp = null;
        public Bitmap _RedoBmp = null;

        /// <summary>
        /// Work Image
        /// </summary>
        public Bitmap _WorkBmp = null;

        public Bitmap _SelectionBmp = null;

        /// <summary>
        /// Work Selection Image
        /// </summary>
        public Bitmap _SelectionWorkBmp = null;

       
        public int SelectionWorkX = 0;
        public int SelectionWorkY = 0;

        public ImageArgs()
        {
        }

        public System.Drawing.Bitmap UndoBmp
        {
            get
            {
                return _UndoBmp;
            }
            set
            {
                // The old bitmap is disposed at once, then pending finalizers are run and a
                // collection is forced before the new value is stored.
                if (_UndoBmp != null)
                {
                    _UndoBmp.Dispose();
                    _UndoBmp = null;
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }

                _UndoBmp = value;

                // The Undo menu item is enabled exactly when an undo image is held.
                frmImage.Instance.undoToolStripMenuItem.Enabled = (value != null);

            }
        }

        public System.Drawing.Bitmap RedoBmp
        {
            get
            {
                return _RedoBmp;
            }
            set
            {
                if (_RedoBmp != null)
                {
                    _RedoBmp.Dispose();
                    _RedoBmp = null;
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }

                _RedoBmp = value;

                frmImage.Instance.redoToolStripMenuItem.Enabled = (value != null);

            }
        }

 

        public System.Drawing.Bitmap Bmp
        {
            get
            {
                return _Bmp;
            }
            set
            {
                // Only a replacement, not the first assignment, records undo state.
                if (_Bmp != null)
                {
                    // Clearing the field first means the UndoBmp setter below finds null, so it
                    // only stores the clone and enables the menu.
                    if (_UndoBmp != null)
                    {
                        _UndoBmp.Dispose();
                        _UndoBmp = null;
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }

                    // The clone must be taken before the old image is disposed below; a new edit
                    // also drops any redo image.
                    UndoBmp = (Bitmap)this._Bmp.Clone();
                    RedoBmp = null;

                    _Bmp.Dispose();
                    _Bmp = null;
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }

                _Bmp = value;
                // Repaints the form so the new image shows.
                frmImage.Instance.Invalidate();
            }
        }
     

        public Bitmap WorkBmp
        {
            get
            {
                return _WorkBmp;
            }
            set
            {
                if (_WorkBmp != null)
                {
                    _WorkBmp.Dispose();
                    _WorkBmp = null;
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }

                _WorkBmp = value;
                frmImage.Instance.Invalidate();
            }
        }



        public Bitmap SelectionBmp
        {
            get
            {
                return _SelectionBmp;
            }
            set
            {
                if (_SelectionBmp != null)
                {
                    _SelectionBmp.Dispose();
                    _SelectionBmp = null;
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }

                _SelectionBmp = value;
            }
        }




        public Bitmap SelectionWorkBmp
        {
            get
            {
                return _SelectionWorkBmp;
            }
            set
            {
                if (_SelectionWorkBmp != null)
                {
                    _SelectionWorkBmp.Dispose();
                    _SelectionWorkBmp = null;
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }

                _SelectionWorkBmp = value;
            }
        }

        public void GetWorkBmp()
        {
            // Requires Bmp to be set. Both copies are separate clones, so later edits to them
            // leave Bmp and its undo state alone.
            WorkBmp = (Bitmap)_Bmp.Clone();
            SelectionBmp = (Bitmap)_Bmp.Clone();

            // When this setting is on, each clone is passed to the EXIF rotator.
            if (Properties.Settings.Default.RotateImageEXIF)
            {
                Image RotatedImage = Licensing.ExifImageRotator.ImageToEXIFOutputValues(WorkBmp);
                Licensing.ExifImageRotator.ImageToEXIFOutputValues(SelectionBmp);
            }
        }

        public void GetSelectionWorkBmp()
        {
            // Requires WorkBmp, which GetWorkBmp sets.
            SelectionWorkBmp = (Bitmap)WorkBmp.Clone();
        }

        public Bitmap DrawSelectionOnImage(Bitmap bmp)
        {
            // Returns a clone that the caller owns and must dispose; the input bitmap is left
            // unchanged.
            return (Bitmap)bmp.Clone();
        }

        public void CancelWork()
        {
        }

        public void AcceptWork()
        {
        }
    }
}
