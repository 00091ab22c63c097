/*
 * Image-editing handlers for the picture editor: undo and redo, rotations and flips, borders, and
 * mouse handling for red-eye, crop and text placement. Each transform clones the main picture's
 * bitmap, changes the clone and passes it to frmMain.Instance.LoadNewImage. When chkApplyAll is
 * checked, the same change then goes to the TempEditImage of every thumbnail in fplVideoImages
 * except the one matching ucVideoImage.EditingImageFilepath. Each thumbnail keeps one step of
 * history in UndoTempEditImage and RedoTempEditImage, and the main picture keeps its own in
 * MainImageArgs' undo and redo bitmaps. LastAppliedToAll records whether the latest edit reached
 * the thumbnails, and undo and redo check it before walking them. Mouse-down records selection
 * points that mouse-up turns into a red-eye correction or a crop.
 */
#region Imports

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Licensing;

#endregion

namespace ConvertImagesToVideo4dots
{
    public partial class frmImage : CustomForm
    {
        #region Events

        /// <summary>
        /// Steps back one edit. If the last edit reached the thumbnails, each one moves its current
        /// image into the redo slot and restores its undo image. The main picture then loads its
        /// undo bitmap and keeps the pre-undo bitmap as redo. The undo menu item is disabled
        /// afterwards.
        /// </summary>
        private void UndoAllImages(object sender, EventArgs e) //undo
        {
            // Single-picture edits set LastAppliedToAll to false, so in that case the thumbnails
            // are left alone and only the main picture steps back.
            if (LastAppliedToAll)
            {
                int count;
                for (count = 0; count < frmMain.Instance.fplVideoImages.Controls.Count; count++)
                {
                    ucVideoImage item = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[count];
                    // The thumbnail matching EditingImageFilepath is skipped here, as in every
                    // apply-all loop in this file.
                    if (item.ImageFilepath == ucVideoImage.EditingImageFilepath)
                    {
                        continue;
                    }
                    if (item.RedoTempEditImage != null)
                    {
                        item.RedoTempEditImage.Dispose();
                        item.RedoTempEditImage = null;
                        // WaitForPendingFinalizers followed by Collect forces a blocking full
                        // collection right after the bitmap is released. The same pair follows
                        // each disposal throughout this file.
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                    // The current image becomes the redo image. It is cloned first and only then
                    // disposed, because a disposed Bitmap can't be cloned.
                    item.RedoTempEditImage = (Bitmap)item.TempEditImage.Clone();
                    item.TempEditImage.Dispose();
                    item.TempEditImage = null;
                    GC.WaitForPendingFinalizers();
                    GC.Collect();

                    // If an undo image exists, it becomes current and its slot is emptied, so each
                    // thumbnail holds only one undo step.
                    if (item.UndoTempEditImage != null)
                    {
                        item.TempEditImage = (Bitmap)item.UndoTempEditImage.Clone();
                        item.UndoTempEditImage.Dispose();
                        item.UndoTempEditImage = null; 
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                }
            }

            // Main picture history: the undo bitmap is swapped in only when one is held.
            if (frmMain.Instance.MainImageArgs.UndoBmp != null)
            {
                // The current bitmap is cloned before LoadNewImage is called, so the pre-undo
                // state is captured for redo.
                Bitmap currentBmp = (Bitmap)frmMain.Instance.MainImageArgs._Bmp.Clone();
                frmMain.Instance.LoadNewImage(frmMain.Instance.MainImageArgs._UndoBmp);

                frmMain.Instance.MainImageArgs._UndoBmp = null;
                // RedoBmp gets its own clone, and the temporary copy is disposed straight after.
                frmMain.Instance.MainImageArgs.RedoBmp = (Bitmap)currentBmp.Clone();
                currentBmp.Dispose();
                currentBmp = null;
                GC.WaitForPendingFinalizers();
                GC.Collect(); 
                Instance.undoToolStripMenuItem.Enabled = false;
            }

            // Repaints the picture box so the restored image shows.
            picMain.Invalidate();
        }

        /// <summary>
        /// Mirror of UndoAllImages. Thumbnails move their current image into the undo slot and
        /// restore the redo image. The main picture loads its redo bitmap and the redo menu item is
        /// disabled.
        /// </summary>
        private void RedoAllImages(object sender, EventArgs e) //redo
        {
            if (LastAppliedToAll)
            {
                int count;
                for (count = 0; count < frmMain.Instance.fplVideoImages.Controls.Count; count++)
                {
                    ucVideoImage item = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[count];
                    if (item.ImageFilepath == ucVideoImage.EditingImageFilepath)
                    {
                        continue;
                    }
                    // Any older undo image is disposed before the slot is refilled from the
                    // current image.
                    if (item.UndoTempEditImage != null)
                    {
                        item.UndoTempEditImage.Dispose();
                        item.UndoTempEditImage = null;
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                    // Cloned before TempEditImage is disposed, for the same reason as in undo.
                    item.UndoTempEditImage = (Bitmap)item.TempEditImage.Clone();
                    item.TempEditImage.Dispose();
                    item.TempEditImage = null;
                    GC.WaitForPendingFinalizers();
                    GC.Collect();

                    // The redo image becomes current and its slot is emptied.
                    if (item.RedoTempEditImage != null)
                    {
                        item.TempEditImage = (Bitmap)item.RedoTempEditImage.Clone();
                        item.RedoTempEditImage.Dispose();
                        item.RedoTempEditImage = null;
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                }
            }

            // Loads the held redo bitmap and clears the field, so one redo step is all that is
            // kept.
            if (frmMain.Instance.MainImageArgs.RedoBmp != null)
            {
                frmMain.Instance.LoadNewImage(frmMain.Instance.MainImageArgs._RedoBmp);
                frmMain.Instance.MainImageArgs._RedoBmp = null;
                Instance.redoToolStripMenuItem.Enabled = false;
            }

            picMain.Invalidate();
        }

        /// <summary>
        /// Rotates the main picture a quarter turn clockwise, so width and height swap (1920x1080
        /// becomes 1080x1920). If chkApplyAll is checked, every other thumbnail gets the same turn
        /// and a fresh one-step history.
        /// </summary>
        private void Rotate90Clockwise(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Rotating a clone leaves MainImageArgs.Bmp itself unchanged; the rotated copy
                // goes to LoadNewImage as the new main picture.
                Bitmap rotated = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
                rotated.RotateFlip(RotateFlipType.Rotate90FlipNone);
                frmMain.Instance.LoadNewImage(rotated);

                // Both flags are set for an apply-all edit. AppliedToAll is never cleared in this
                // file, while LastAppliedToAll is reset by any single-picture edit.
                if (chkApplyAll.Checked)
                {
                    LastAppliedToAll = true;
                    AppliedToAll = true;
                    int count;
                    for (count = 0; count < frmMain.Instance.fplVideoImages.Controls.Count; count++)
                    {
                        ucVideoImage item = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[count];
                        if (item.ImageFilepath == ucVideoImage.EditingImageFilepath)
                        {
                            continue;
                        }
                        // A new apply-all edit starts a fresh history for each thumbnail: the old
                        // redo and undo images are discarded first.
                        if (item.RedoTempEditImage != null)
                        {
                            item.RedoTempEditImage.Dispose();
                            item.RedoTempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        if (item.UndoTempEditImage != null)
                        {
                            item.UndoTempEditImage.Dispose();
                            item.UndoTempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        // Two copies are taken before TempEditImage is disposed: one is kept as
                        // the undo image and the other is rotated to become the new current image.
                        item.UndoTempEditImage = (Bitmap)item.TempEditImage.Clone();
                        var itemImage = (Bitmap)item.TempEditImage.Clone();
                        if (item.TempEditImage != null)
                        {
                            item.TempEditImage.Dispose();
                            item.TempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }

                        // The rotated working copy is cloned into TempEditImage and then disposed,
                        // so the thumbnail holds a bitmap apart from the temporary one.
                        itemImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        item.TempEditImage = (Bitmap)itemImage.Clone();
                        itemImage.Dispose();
                        itemImage = null;
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                }
                else
                {
                    // Marks the edit as touching the main picture only, so a following undo or
                    // redo leaves the thumbnails as they are.
                    LastAppliedToAll = false;
                }
            }
            finally
            {
                // Runs even if a transform throws. Setting Cursor to null makes the form fall back
                // to its parent's or the default cursor, which ends the wait cursor.
                Cursor = null;
            }
        }

        /// <summary>
        /// Same flow as Rotate90Clockwise with a three-quarter clockwise turn, which is one quarter
        /// turn counter-clockwise. Width and height swap.
        /// </summary>
        private void Rotate270Clockwise(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Bitmap rotated = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
                rotated.RotateFlip(RotateFlipType.Rotate270FlipNone);
                frmMain.Instance.LoadNewImage(rotated);

                if (chkApplyAll.Checked)
                {
                    LastAppliedToAll = true;
                    AppliedToAll = true;
                    int count;
                    for (count = 0; count < frmMain.Instance.fplVideoImages.Controls.Count; count++)
                    {
                        ucVideoImage item = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[count];
                        if (item.ImageFilepath == ucVideoImage.EditingImageFilepath)
                        {
                            continue;
                        }
                        if (item.RedoTempEditImage != null)
                        {
                            item.RedoTempEditImage.Dispose();
                            item.RedoTempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        if (item.UndoTempEditImage != null)
                        {
                            item.UndoTempEditImage.Dispose();
                            item.UndoTempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        item.UndoTempEditImage = (Bitmap)item.TempEditImage.Clone();
                        var itemImage = (Bitmap)item.TempEditImage.Clone();
                        if (item.TempEditImage != null)
                        {
                            item.TempEditImage.Dispose();
                            item.TempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        itemImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        item.TempEditImage = (Bitmap)itemImage.Clone();
                        itemImage.Dispose();
                        itemImage = null;
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                }
                else
                {
                    LastAppliedToAll = false;
                }
            }
            finally
            {
                Cursor = null;
            }
        }

        /// <summary>
        /// Same flow as Rotate90Clockwise with a half turn, so width and height stay the same.
        /// </summary>
        private void Rotate180(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Bitmap rotated = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
                rotated.RotateFlip(RotateFlipType.Rotate180FlipNone);
                frmMain.Instance.LoadNewImage(rotated);

                if (chkApplyAll.Checked)
                {
                    LastAppliedToAll = true;
                    AppliedToAll = true;
                    int count;
                    for (count = 0; count < frmMain.Instance.fplVideoImages.Controls.Count; count++)
                    {
                        ucVideoImage item = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[count];
                        if (item.ImageFilepath == ucVideoImage.EditingImageFilepath)
                        {
                            continue;
                        }
                        if (item.RedoTempEditImage != null)
                        {
                            item.RedoTempEditImage.Dispose();
                            item.RedoTempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        if (item.UndoTempEditImage != null)
                        {
                            item.UndoTempEditImage.Dispose();
                            item.UndoTempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        item.UndoTempEditImage = (Bitmap)item.TempEditImage.Clone();
                        var itemImage = (Bitmap)item.TempEditImage.Clone();
                        if (item.TempEditImage != null)
                        {
                            item.TempEditImage.Dispose();
                            item.TempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        itemImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        item.TempEditImage = (Bitmap)itemImage.Clone();
                        itemImage.Dispose();
                        itemImage = null;
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                }
                else
                {
                    LastAppliedToAll = false;
                }
            }
            finally
            {
                Cursor = null;
            }
        }

        /// <summary>
        /// Same flow as Rotate90Clockwise, mirroring left to right with RotateNoneFlipX.
        /// </summary>
        private void FlipHorizontal(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Bitmap rotated = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
                rotated.RotateFlip(RotateFlipType.RotateNoneFlipX);
                frmMain.Instance.LoadNewImage(rotated);

                if (chkApplyAll.Checked)
                {
                    LastAppliedToAll = true;
                    AppliedToAll = true;
                    int count;
                    for (count = 0; count < frmMain.Instance.fplVideoImages.Controls.Count; count++)
                    {
                        ucVideoImage item = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[count];
                        if (item.ImageFilepath == ucVideoImage.EditingImageFilepath)
                        {
                            continue;
                        }
                        if (item.RedoTempEditImage != null)
                        {
                            item.RedoTempEditImage.Dispose();
                            item.RedoTempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        if (item.UndoTempEditImage != null)
                        {
                            item.UndoTempEditImage.Dispose();
                            item.UndoTempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        item.UndoTempEditImage = (Bitmap)item.TempEditImage.Clone();
                        var itemImage = (Bitmap)item.TempEditImage.Clone();
                        if (item.TempEditImage != null)
                        {
                            item.TempEditImage.Dispose();
                            item.TempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        itemImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
                        item.TempEditImage = (Bitmap)itemImage.Clone();
                        itemImage.Dispose();
                        itemImage = null;
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                }
                else
                {
                    LastAppliedToAll = false;
                }
            }
            finally
            {
                Cursor = null;
            }
        }

        /// <summary>
        /// Same flow as the rotations, mirroring the picture top to bottom.
        /// </summary>
        private void FlipVertical(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Bitmap rotated = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
                // Rotate180FlipX is a half turn followed by a horizontal mirror, which gives the
                // same result as RotateNoneFlipY: a vertical mirror.
                rotated.RotateFlip(RotateFlipType.Rotate180FlipX);
                frmMain.Instance.LoadNewImage(rotated);

                if (chkApplyAll.Checked)
                {
                    LastAppliedToAll = true;
                    AppliedToAll = true;
                    int count;
                    for (count = 0; count < frmMain.Instance.fplVideoImages.Controls.Count; count++)
                    {
                        ucVideoImage item = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[count];
                        if (item.ImageFilepath == ucVideoImage.EditingImageFilepath)
                        {
                            continue;
                        }
                        if (item.RedoTempEditImage != null)
                        {
                            item.RedoTempEditImage.Dispose();
                            item.RedoTempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        if (item.UndoTempEditImage != null)
                        {
                            item.UndoTempEditImage.Dispose();
                            item.UndoTempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        item.UndoTempEditImage = (Bitmap)item.TempEditImage.Clone();
                        var itemImage = (Bitmap)item.TempEditImage.Clone();
                        if (item.TempEditImage != null)
                        {
                            item.TempEditImage.Dispose();
                            item.TempEditImage = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                        // Same vertical mirror as the main picture.
                        itemImage.RotateFlip(RotateFlipType.Rotate180FlipX);
                        item.TempEditImage = (Bitmap)itemImage.Clone();
                        itemImage.Dispose();
                        itemImage = null;
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                }
                else
                {
                    LastAppliedToAll = false;
                }
            }
            finally
            {
                Cursor = null;
            }
        }

        /// <summary>
        /// Shows the border dialog with a copy of the main picture. Only on OK is a border
        /// rendered, using settings read from frmBorder.Instance. The thumbnail loop and history
        /// handling match the rotation handlers.
        /// </summary>
        private void AddBorder(object sender, EventArgs e)
        {
            // The dialog gets its own clone, so nothing it does to that bitmap reaches the main
            // picture.
            var borderForm = new frmBorder((Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone());
            if (borderForm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    // Each of the three border layers gets its width only when its style flag is
                    // on, and 0 otherwise. For example, Style1 true with widthA 10 and Style2
                    // false passes 10 and 0.
                    var bordered = BitmapBorderRenderer.RenderBorder((Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone(), frmBorder.Instance.Style1, frmBorder.Instance.Style2, frmBorder.Instance.Style3, frmBorder.Instance.ColorA, frmBorder.Instance.ColorB, frmBorder.Instance.ColorC, (frmBorder.Instance.Style1 ? frmBorder.Instance.widthA : 0), (frmBorder.Instance.Style2 ? frmBorder.Instance.widthB : 0), (frmBorder.Instance.Style3 ? frmBorder.Instance.widthC : 0), frmBorder.Instance.Gradient, frmBorder.Instance.ColorGrA, frmBorder.Instance.ColorGrB, frmBorder.Instance.Ellipse);
                    frmMain.Instance.LoadNewImage(bordered);

                    if (chkApplyAll.Checked)
                    {
                        LastAppliedToAll = true;
                        AppliedToAll = true;
                        int count;
                        for (count = 0; count < frmMain.Instance.fplVideoImages.Controls.Count; count++)
                        {
                            ucVideoImage item = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[count];
                            if (item.ImageFilepath == ucVideoImage.EditingImageFilepath)
                            {
                                continue;
                            }
                            if (item.RedoTempEditImage != null)
                            {
                                item.RedoTempEditImage.Dispose();
                                item.RedoTempEditImage = null;
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                            }
                            if (item.UndoTempEditImage != null)
                            {
                                item.UndoTempEditImage.Dispose();
                                item.UndoTempEditImage = null;
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                            }
                            item.UndoTempEditImage = (Bitmap)item.TempEditImage.Clone();
                            // Each thumbnail is bordered with the same dialog settings as the main
                            // picture, starting from a clone of its own current image.
                            var itemBordered = BitmapBorderRenderer.RenderBorder((Bitmap)item.TempEditImage.Clone(), frmBorder.Instance.Style1, frmBorder.Instance.Style2, frmBorder.Instance.Style3, frmBorder.Instance.ColorA, frmBorder.Instance.ColorB, frmBorder.Instance.ColorC, (frmBorder.Instance.Style1 ? frmBorder.Instance.widthA : 0), (frmBorder.Instance.Style2 ? frmBorder.Instance.widthB : 0), (frmBorder.Instance.Style3 ? frmBorder.Instance.widthC : 0), frmBorder.Instance.Gradient, frmBorder.Instance.ColorGrA, frmBorder.Instance.ColorGrB, frmBorder.Instance.Ellipse);
                            
                            if (item.TempEditImage != null)
                            {
                                item.TempEditImage.Dispose();
                                item.TempEditImage = null;
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                            }
                            item.TempEditImage = (Bitmap)itemBordered.Clone();
                            itemBordered.Dispose();
                            itemBordered = null;
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                    }
                    else
                    {
                        LastAppliedToAll = false;
                    }
                }
                finally
                {
                    Cursor = null;
                }
            }
            // Reached after either dialog result, so a cancelled dialog is disposed too.
            borderForm.Dispose();
        }

        /// <summary>
        /// Records where a selection or text placement starts. Ellipse and crop modes keep the
        /// point in control coordinates; text mode converts the click into bitmap pixels first.
        /// </summary>
        private void HandlePictureMouseDown(object sender, MouseEventArgs e)
        {
            if (isEllipseMode || cropSelecting)
            {
                // Only the first press is stored, so the start stays put until mouse-up clears it.
                if (selectionStart == Point.Empty)
                {
                    selectionStart = new PointF(e.X, e.Y);
                }
            }
            
            if (isTextMode && selectionStart == Point.Empty)
            {
                // Maps control coordinates to bitmap pixels: subtract the painted offset, then
                // scale by bitmap size over painted size. For a bitmap 2000 wide painted 500 wide
                // from x=50, a click at x=175 gives (175-50)*2000/500 = 500. The int cast
                // truncates toward zero.
                float _x = e.X - frmMain.Instance.MainImageArgs.PaintedLeft;
                float _y = e.Y - frmMain.Instance.MainImageArgs.PaintedTop;

                float r_x = frmMain.Instance.MainImageArgs.Bmp.Width;
                float p_x = frmMain.Instance.MainImageArgs.PaintedWidth;
                float r_y = frmMain.Instance.MainImageArgs.Bmp.Height;
                float p_y = frmMain.Instance.MainImageArgs.PaintedHeight;

                int X = (int)(_x * r_x / p_x);
                int Y = (int)(_y * r_y / p_y);

                selectionStart = new Point(X, Y);
                // The first text click places the overlay panel across the full client width at
                // picMain's old top. picMain then moves down and shrinks by the panel's height so
                // both stay visible.
                Controls.Add(overlayPanel);
                overlayPanel.Top = picMain.Top;
                overlayPanel.Left = 0;
                overlayPanel.Width = ClientRectangle.Width;
                picMain.Top = picMain.Top + overlayPanel.Height;
                picMain.Height = picMain.Height - overlayPanel.Height;
                overlayPanel.Focus();
                // Focus goes to the panel and then to hiddenFocusTextBox, which ends up with
                // keyboard focus.
                this.hiddenFocusTextBox.Focus();
            }
            else if (isTextMode && selectionStart != Point.Empty)
            {
                // Later text clicks are mapped to bitmap pixels the same way as the first.
                float _x = e.X - frmMain.Instance.MainImageArgs.PaintedLeft;
                float _y = e.Y - frmMain.Instance.MainImageArgs.PaintedTop;

                float r_x = frmMain.Instance.MainImageArgs.Bmp.Width;
                float p_x = frmMain.Instance.MainImageArgs.PaintedWidth;
                float r_y = frmMain.Instance.MainImageArgs.Bmp.Height;
                float p_y = frmMain.Instance.MainImageArgs.PaintedHeight;

                int X = (int)(_x * r_x / p_x);
                int Y = (int)(_y * r_y / p_y);

                // The region runs from selectionStart to selectionEnd; in text mode the start was
                // stored in bitmap pixels.
                Region selectionRegion = new Region(new RectangleF(selectionStart, new SizeF(selectionEnd.X - selectionStart.X, selectionEnd.Y - selectionStart.Y)));

                // A click inside the selection while endPointSet is false fixes textLocation. Any
                // other click restarts the selection at the clicked pixel.
                if (selectionRegion.IsVisible(new Point(X, Y)) && !endPointSet)
                {
                    endPointSet = true;
                    textLocation = new Point(X, Y);
                }
                else
                {
                    selectionStart = new Point(X, Y);
                }

                selectionRegion.Dispose();
                // Repaints so the new selection or text position shows.
                picMain.Invalidate();
            }
        }

        /// <summary>
        /// Finishes a selection on release. Ellipse mode runs red-eye correction, and crop mode
        /// copies the selected bitmap pixels into a new bitmap; either result replaces the main
        /// picture through LoadNewImage.
        /// </summary>
        private void HandlePictureMouseUp(object sender, MouseEventArgs e)
        {
            // Cleared on every release, so a later text click inside the selection can set
            // textLocation again.
            endPointSet = false;
            if (isEllipseMode)
            {
                isEllipseMode = false;

                // The red-eye correction runs on a clone, and the selection points are passed as
                // they were stored, in control coordinates. A click without a drag selects nothing.
                // It is an edit of this picture alone, so a following undo leaves the thumbnails.
                if (selectionEnd != Point.Empty)
                {
                    Bitmap corrected = ColorManager.RedEyeRemoval((Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone(), selectionStart, selectionEnd);
                    LastAppliedToAll = false;
                    frmMain.Instance.LoadNewImage(corrected);
                }
                isEllipseMode = false;
                // Both points are cleared so the next press records a new start.
                selectionStart = Point.Empty;
                selectionEnd = Point.Empty;

                // Restores the parent's or default cursor once the correction is done.
                this.Cursor = null;
            }
            else if (cropSelecting)
            {
                cropSelecting = false;

                // Crop points were stored in control coordinates, so both corners are converted to
                // bitmap pixels here with the same offset-and-scale mapping as text mode.
                float x1 = selectionStart.X - frmMain.Instance.MainImageArgs.PaintedLeft;
                float x2 = selectionEnd.X - frmMain.Instance.MainImageArgs.PaintedLeft;
                float y1 = selectionStart.Y - frmMain.Instance.MainImageArgs.PaintedTop;
                float y2 = selectionEnd.Y - frmMain.Instance.MainImageArgs.PaintedTop;

                float r_x = frmMain.Instance.MainImageArgs.Bmp.Width;
                float p_x = frmMain.Instance.MainImageArgs.PaintedWidth;
                float r_y = frmMain.Instance.MainImageArgs.Bmp.Height;
                float p_y = frmMain.Instance.MainImageArgs.PaintedHeight;

                // Example: a 4000x3000 bitmap painted at 800x600 from (100, 50), dragged from
                // (300, 250) to (200, 150). That gives x (300-100)*5 = 1000 and (200-100)*5 = 500,
                // and y (250-50)*5 = 1000 and (150-50)*5 = 500.
                int oX = (int)(x1 * r_x / p_x);
                int oX2 = (int)(x2 * r_x / p_x);

                int oY = (int)(y1 * r_y / p_y);
                int oY2 = (int)(y2 * r_y / p_y);

                // Swapping makes oX, oY the top-left and oX2, oY2 the bottom-right, so dragging up
                // or left works too. The example becomes oX = 500, oX2 = 1000, oY = 500, oY2 =
                // 1000.
                if (oX > oX2)
                {
                    int tmp = oX;
                    oX = oX2;
                    oX2 = tmp;

                }

                if (oY > oY2)
                {
                    int tmp = oY;
                    oY = oY2;
                    oY2 = tmp;
                }

                // A press and release without movement, or a drag shorter than one bitmap pixel,
                // crops nothing.
                if (selectionEnd == Point.Empty || oX2 == oX || oY2 == oY)
                {
                    selectionStart = selectionEnd = PointF.Empty;
                    Properties.Settings.Default.PickColorMode = 0;
                    return;
                }
                // The new bitmap has the selection's size, 500x500 in the example, and Bitmap's
                // default 32bpp ARGB format.
                Bitmap tmpXX = new Bitmap(oX2 - oX, oY2 - oY);

                Graphics G = Graphics.FromImage(tmpXX);
                try
                {
                    // Copies the source rectangle at (oX, oY) one-to-one to the new bitmap's
                    // origin. GraphicsUnit.Pixel makes the source rectangle read as bitmap pixels.
                    G.DrawImage(frmMain.Instance.MainImageArgs._Bmp, new Rectangle(0, 0, oX2 - oX, oY2 - oY), new Rectangle(oX, oY, oX2 - oX, oY2 - oY), GraphicsUnit.Pixel);
                }
                finally
                {
                    if (G != null) G.Dispose();
                }

                // An edit of this picture alone, as with red eye.
                LastAppliedToAll = false;
                // Only the main picture is cropped; this path never reads chkApplyAll, so
                // thumbnails keep their size.
                frmMain.Instance.LoadNewImage(tmpXX);
                selectionStart = Point.Empty;
                selectionEnd = Point.Empty;
            }

            // Reached after red-eye, after a crop, or after a release with neither mode active.
            // The empty-crop path resets the same setting before it returns.
            Properties.Settings.Default.PickColorMode = 0;
        }
        #endregion
    }
}
