/*
 * Handles the image editor's mouse and menu events. Mouse moves either track a selection rectangle
 * (ellipse, crop or text box) or, when picking a colour for the replace-colour window, sample the
 * pixel under the pointer and show an enlarged view around it. Swap-colours, grayscale, canvas and
 * watermark each transform the main image through frmMain.Instance.LoadNewImage and, when
 * chkApplyAll is checked, repeat the transform on every other thumbnail's TempEditImage, keeping
 * an undo copy. Text formatting buttons toggle values in the application settings and repaint
 * picMain. Text editing runs in a set order: OnAddTextClick calls GetWorkBmp, OnApplyTextClick
 * clones WorkBmp into the main image, then FinishTextEdit disposes _WorkBmp and leaves text mode.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    public partial class frmImage : CustomForm
    {

        #region EVENTS

        /// <summary>
        /// Picks one behaviour per move, in priority order: an ellipse drag, then a crop drag, then
        /// colour picking, then text-box moving. PointF.Empty, which is (0,0), stands for "no
        /// selection started", so a selection anchored exactly at the origin is treated as none.
        /// </summary>
        private void OnPictureMouseMove(object sender, MouseEventArgs e)
        {
            // While an ellipse is being drawn, only the moving corner follows the pointer. The
            // repaint draws the shape from selectionStart and selectionEnd.
            if (isEllipseMode == true)
            {
                if (selectionStart != PointF.Empty)
                {
                    // selectionEnd takes raw control coordinates here, with no conversion to
                    // bitmap pixels.
                    selectionEnd = new Point(e.X, e.Y);
                    picMain.Invalidate();
                }
            }
            else if (cropSelecting == true)
            {
                // Crop dragging works the same way. OnCropClick only sets cropSelecting, and this
                // branch then tracks the opposite corner.
                if (selectionStart != PointF.Empty)
                {
                    selectionEnd = new Point(e.X, e.Y);
                    picMain.Invalidate();
                }
            }
            else
            {
                //pick color
                if (((ConvertImagesToVideo4dots.Properties.Settings.Default.PickColorMode == 1) || (ConvertImagesToVideo4dots.Properties.Settings.Default.PickColorMode == 2))
                    && (frmReplaceColor.Instance != null))
                {
                    // Converts the pointer from picMain coordinates to bitmap pixels. It removes
                    // the painted offset and then scales by bitmap size over painted size.
                    // Example: PaintedLeft 50, PaintedWidth 400 and a bitmap width of 800 turn e.X
                    // = 150 into X = 100 and x = 200.
                    float X = (float)e.X - (float)frmMain.Instance.MainImageArgs.PaintedLeft, Y = (float)e.Y - (float)frmMain.Instance.MainImageArgs.PaintedTop;
                    float original_width = frmMain.Instance.MainImageArgs.Bmp.Width,
                        paint_zoomed_width = frmMain.Instance.MainImageArgs.PaintedWidth,
                        original_height = frmMain.Instance.MainImageArgs.Bmp.Height,
                        paint_zoomed_height = frmMain.Instance.MainImageArgs.PaintedHeight;
                    // The int cast truncates toward zero. A pointer just left of or above the
                    // painted area can therefore still map to column or row 0, while points
                    // further out go negative and fail the bounds test below.
                    int x = (int)(((float)X * original_width) / (float)paint_zoomed_width);
                    int y = (int)(((float)Y * original_height) / (float)paint_zoomed_height);

                    int ix = x;
                    int iy = y;
                    // Only pixels inside the bitmap are sampled. GetPixel would throw for
                    // coordinates outside it, so moves over the margin leave the labels unchanged.
                    if ((ix >= 0) && (ix < frmMain.Instance.MainImageArgs.Bmp.Width) &&
                        (iy >= 0) && (iy < frmMain.Instance.MainImageArgs.Bmp.Height))
                    {
                        Color color = frmMain.Instance.MainImageArgs.Bmp.GetPixel(ix, iy);
                        // PickColorMode 1 fills the "from" colour label and 2 fills the "to"
                        // colour label. The outer condition already excludes any other value.
                        if (ConvertImagesToVideo4dots.Properties.Settings.Default.PickColorMode == 1)
                        {
                            frmReplaceColor.Instance.lblFromColor.BackColor = color;
                        }
                        else if (ConvertImagesToVideo4dots.Properties.Settings.Default.PickColorMode == 2)
                        {
                            frmReplaceColor.Instance.lblToColor.BackColor = color;
                        }

                        //get thumb
                        Bitmap bmp = new Bitmap(frmReplaceColor.Instance.picPickColor.Width, frmReplaceColor.Instance.picPickColor.Height);
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            // Takes a source square of up to 20 by 20 pixels that starts 10 pixels
                            // before the sampled point and is clamped to the bitmap. Example: ix =
                            // 3 gives startx 0 and endx 13, so width is 13. Taking the smaller of
                            // width and height keeps the square, and DrawImage stretches it to
                            // fill the whole thumbnail.
                            int startx = Math.Max(0, ix - 10);
                            int starty = Math.Max(0, iy - 10);
                            int endx = Math.Min(frmMain.Instance.MainImageArgs.Bmp.Width, ix + 10);
                            int endy = Math.Min(frmMain.Instance.MainImageArgs.Bmp.Height, iy + 10);
                            int width = endx - startx;
                            int height = endy - starty;
                            int w = Math.Min(width, height);
                            g.DrawImage(frmMain.Instance.MainImageArgs.Bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), new Rectangle(startx, starty, w, w), GraphicsUnit.Pixel);
                            // Draws a small black cross of two 4-pixel lines at the thumbnail's
                            // centre to mark the picked point.
                            g.DrawLine(Pens.Black, new Point(bmp.Width / 2, bmp.Height / 2 - 2), new Point(bmp.Width / 2, bmp.Height / 2 + 2));
                            g.DrawLine(Pens.Black, new Point(bmp.Width / 2 - 2, bmp.Height / 2), new Point(bmp.Width / 2 + 2, bmp.Height / 2));
                        }

                        // The old thumbnail is swapped out first and disposed only after that, so
                        // picPickColor never shows an image that has already been disposed.
                        Image oldThumb = frmReplaceColor.Instance.picPickColor.Image;
                        frmReplaceColor.Instance.picPickColor.Image = bmp;
                        if (oldThumb != null) oldThumb.Dispose();


                    }
                }

                else if ((isTextMode == true) && (selectionStart != PointF.Empty))
                {
                    // Same conversion from control to bitmap coordinates as in the colour-picking
                    // branch. It runs only after a text box has been started.
                    float X = (float)e.X - (float)frmMain.Instance.MainImageArgs.PaintedLeft, Y = (float)e.Y - (float)frmMain.Instance.MainImageArgs.PaintedTop;
                    float original_width = frmMain.Instance.MainImageArgs.Bmp.Width,
                        paint_zoomed_width = frmMain.Instance.MainImageArgs.PaintedWidth,
                        original_height = frmMain.Instance.MainImageArgs.Bmp.Height,
                        paint_zoomed_height = frmMain.Instance.MainImageArgs.PaintedHeight;
                    int x = (int)(((float)X * original_width) / (float)paint_zoomed_width);
                    int y = (int)(((float)Y * original_height) / (float)paint_zoomed_height);

                    // The current text box size is taken from the two selection corners before
                    // selectionStart is moved, so moving the box keeps its size.
                    SizeF SizeF = new SizeF(selectionEnd.X - selectionStart.X, selectionEnd.Y - selectionStart.Y);
                    // When endPointSet is true, the box is dragged: it is re-centred on the
                    // pointer's bitmap position, and textLocation follows so the text is drawn at
                    // the new place.
                    if (endPointSet == true)
                    {
                        selectionStart = new PointF(x-SizeF.Width/2f, y-SizeF.Height/2f);
                        textLocation = selectionStart;
                        picMain.Invalidate();
                    }
                    else
                    {
                        // Otherwise only the cursor changes. It shows a hand when the converted
                        // point lies inside the box and an I-beam when outside. The temporary
                        // Region is disposed right after the test.
                        Region cropRegion = new Region(new RectangleF(selectionStart, new SizeF(selectionEnd.X - selectionStart.X, selectionEnd.Y - selectionStart.Y)));
                        if (cropRegion.IsVisible(new System.Drawing.Point(x, y)))
                        {
                            picMain.Cursor = System.Windows.Forms.Cursors.Hand;
                        }
                        else
                        {
                            picMain.Cursor = System.Windows.Forms.Cursors.IBeam;
                        }
                        cropRegion.Dispose();
                    }
                }
            }

        }


        /// <summary>
        /// Only switches on crop selection. OnPictureMouseMove then tracks the selection until
        /// other code clears the flag.
        /// </summary>
        private void OnCropClick(object sender, EventArgs e)
        {
            cropSelecting = true;
        }

        /// <summary>
        /// Sets the main image to a copy with the Tag colour swapped by ColorManager.SwapColors.
        /// When chkApplyAll is checked, the same swap is applied to every other thumbnail.
        /// </summary>
        private void OnSwapColorsClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                // The menu item's Tag names the colour ("red", "blue", ...).
                Color colorToRemove = Color.FromName(item.Tag.ToString());
                // A clone of the main bitmap is passed in, so ColorManager works on its own copy
                // rather than the bitmap the form displays.
                Bitmap bmp = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
                Bitmap nBmp = ColorManager.SwapColors(bmp, colorToRemove);
                frmMain.Instance.LoadNewImage(nBmp);

                // Checking "apply to all" sets AppliedToAll and LastAppliedToAll. An edit made
                // without it sets LastAppliedToAll back to false.
                if (chkApplyAll.Checked == true)
                {
                    AppliedToAll = LastAppliedToAll = true;
                    for (int i = 0; (i < frmMain.Instance.fplVideoImages.Controls.Count); i++)
                    {
                        // Every child of fplVideoImages is cast to ucVideoImage, so the panel must
                        // hold only that control type or the cast throws.
                        ucVideoImage ucv = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[i];
                        // Skips the thumbnail being edited in this window, since its image was
                        // already changed through LoadNewImage above.
                        if (ucv.ImageFilepath == ucVideoImage.EditingImageFilepath)
                            continue;

                        // A new edit discards the thumbnail's redo image and replaces its undo
                        // image. Each is disposed and set to null, and a full collection is then
                        // forced.
                        if (ucv.RedoTempEditImage != null)
                        {
                            ucv.RedoTempEditImage.Dispose();
                            ucv.RedoTempEditImage = null;
                            GC.WaitForPendingFinalizers(); GC.Collect();
                        }
                        if (ucv.UndoTempEditImage != null)
                        {
                            ucv.UndoTempEditImage.Dispose();
                            ucv.UndoTempEditImage = null;
                            GC.WaitForPendingFinalizers(); GC.Collect();
                        }
                        // The undo copy is taken before the transform, from the unchanged
                        // TempEditImage. This line assumes TempEditImage is not null, because it
                        // is cloned before the null check further down.
                        ucv.UndoTempEditImage = (Bitmap)ucv.TempEditImage.Clone();

                        // The swap gets its own clone. The old TempEditImage can then be disposed
                        // before the result is stored.
                        Bitmap nBmp2 = ColorManager.SwapColors((Bitmap)ucv.TempEditImage.Clone(), colorToRemove);

                        if (ucv.TempEditImage != null)
                        {
                            ucv.TempEditImage.Dispose();
                            ucv.TempEditImage = null;
                            GC.WaitForPendingFinalizers(); GC.Collect();
                        }
                        // The thumbnail keeps a clone of the result, and the result itself is
                        // disposed straight after. Each ucVideoImage therefore owns its bitmaps
                        // outright.
                        ucv.TempEditImage = (Bitmap)nBmp2.Clone();

                        nBmp2.Dispose();
                        nBmp2 = null;
                        GC.WaitForPendingFinalizers(); GC.Collect();

                    }
                }
                else
                    LastAppliedToAll = false;
            }
            finally
            {
                // Runs in finally so the wait cursor is cleared even when an operation throws.
                Cursor = null;
            }
        }

        /// <summary>
        /// Same flow as OnSwapColorsClick, using ColorManager.ColorGrayscale, for the main image
        /// and, if chkApplyAll is checked, every other thumbnail.
        /// </summary>
        private void OnGrayscaleClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                // Tag names the colour that keeps its colour; the rest turns grey.
                Color keepColor = Color.FromName(item.Tag.ToString());
                Bitmap bmp = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
                Bitmap nBmp = ColorManager.ColorGrayscale(bmp, keepColor);
                frmMain.Instance.LoadNewImage(nBmp);

                if (chkApplyAll.Checked == true)
                {
                    AppliedToAll = LastAppliedToAll = true;
                    for (int i = 0; (i < frmMain.Instance.fplVideoImages.Controls.Count); i++)
                    {
                        ucVideoImage ucv = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[i];
                        if (ucv.ImageFilepath == ucVideoImage.EditingImageFilepath)
                            continue;

                        // Clears redo, replaces undo and then transforms, in the same order and
                        // with the same ownership as the swap-colours loop.
                        if (ucv.RedoTempEditImage != null)
                        {
                            ucv.RedoTempEditImage.Dispose();
                            ucv.RedoTempEditImage = null;
                            GC.WaitForPendingFinalizers(); GC.Collect();
                        }
                        if (ucv.UndoTempEditImage != null)
                        {
                            ucv.UndoTempEditImage.Dispose();
                            ucv.UndoTempEditImage = null;
                            GC.WaitForPendingFinalizers(); GC.Collect();
                        }
                        // The undo snapshot is taken from TempEditImage before it is replaced, so
                        // undo restores the image as it was before the grayscale step.
                        ucv.UndoTempEditImage = (Bitmap)ucv.TempEditImage.Clone();

                        Bitmap nBmp2 = ColorManager.ColorGrayscale((Bitmap)ucv.TempEditImage.Clone(), keepColor);

                        if (ucv.TempEditImage != null)
                        {
                            ucv.TempEditImage.Dispose();
                            ucv.TempEditImage = null;
                            GC.WaitForPendingFinalizers(); GC.Collect();
                        }
                        // TempEditImage becomes a clone of the grayscale result, and the result is
                        // then disposed.
                        ucv.TempEditImage = (Bitmap)nBmp2.Clone();

                        nBmp2.Dispose();
                        nBmp2 = null;
                        GC.WaitForPendingFinalizers(); GC.Collect();

                    }
                }
                else
                    LastAppliedToAll = false;
            }
            finally
            {
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Opens frmCanvas with the main image's current size. Only after OK is the canvas built
        /// for the main image and, if chkApplyAll is checked, for the other thumbnails.
        /// </summary>
        private void OnCanvasClick(object sender, EventArgs e)
        {
            frmCanvas frm = new frmCanvas(frmMain.Instance.MainImageArgs.Bmp.Width, frmMain.Instance.MainImageArgs.Bmp.Height);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    // The settings are read from the static frmCanvas.Instance rather than from
                    // the local frm. This works only while Instance refers to the dialog just
                    // closed.
                    Bitmap bmpCanvas = Licensing.Canvas.CreateCanvas(frmMain.Instance.MainImageArgs.Bmp,
                        frmCanvas.Instance.width, frmCanvas.Instance.height, frmCanvas.Instance.BackgroundColor,
                        frmCanvas.Instance.KeepRatio, frmCanvas.Instance.Pixels, frmCanvas.Instance.Percentage, frmCanvas.Instance.Inches, frmCanvas.Instance.Cm, frmCanvas.Instance.Points);
                    frmMain.Instance.LoadNewImage(bmpCanvas);

                    if (chkApplyAll.Checked == true)
                    {
                        AppliedToAll = LastAppliedToAll = true;
                        for (int i = 0; (i < frmMain.Instance.fplVideoImages.Controls.Count); i++)
                        {
                            ucVideoImage ucv = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[i];
                            if (ucv.ImageFilepath == ucVideoImage.EditingImageFilepath)
                                continue;

                            // For each other thumbnail: clear redo, snapshot undo, build a new
                            // canvas from a clone using the same settings, then replace
                            // TempEditImage with a copy of the result.
                            if (ucv.RedoTempEditImage != null)
                            {
                                ucv.RedoTempEditImage.Dispose();
                                ucv.RedoTempEditImage = null;
                                GC.WaitForPendingFinalizers(); GC.Collect();
                            }
                            if (ucv.UndoTempEditImage != null)
                            {
                                ucv.UndoTempEditImage.Dispose();
                                ucv.UndoTempEditImage = null;
                                GC.WaitForPendingFinalizers(); GC.Collect();
                            }
                            // The undo snapshot is taken before CreateCanvas runs, so it keeps the
                            // image as it was before this canvas step.
                            ucv.UndoTempEditImage = (Bitmap)ucv.TempEditImage.Clone();

                            Bitmap nBmp2 = Licensing.Canvas.CreateCanvas((Bitmap)ucv.TempEditImage.Clone(),
                                frmCanvas.Instance.width, frmCanvas.Instance.height, frmCanvas.Instance.BackgroundColor,
                                frmCanvas.Instance.KeepRatio, frmCanvas.Instance.Pixels, frmCanvas.Instance.Percentage, frmCanvas.Instance.Inches, frmCanvas.Instance.Cm, frmCanvas.Instance.Points);

                            if (ucv.TempEditImage != null)
                            {
                                ucv.TempEditImage.Dispose();
                                ucv.TempEditImage = null;
                                GC.WaitForPendingFinalizers(); GC.Collect();
                            }
                            // The thumbnail stores a clone of the canvas result, and the result
                            // itself is disposed right after.
                            ucv.TempEditImage = (Bitmap)nBmp2.Clone();

                            nBmp2.Dispose();
                            nBmp2 = null;
                            GC.WaitForPendingFinalizers(); GC.Collect();

                        }
                    }
                    else
                        LastAppliedToAll = false;
                }
                finally
                {
                    this.Cursor = null;
                }

            }
        }

        /// <summary>
        /// The watermark dialog gets its own clone of the main bitmap. After OK, the watermark
        /// settings are read from frmWatermark.Instance and applied to the main image and, if
        /// chkApplyAll is checked, to the other thumbnails.
        /// </summary>
        private void OnWatermarkClick(object sender, EventArgs e)
        {
            frmWatermark frm = new frmWatermark((Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone());
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A failure here is shown to the user. Images already changed before the failure
                // keep their new state, and the cursor is still reset.
                Bitmap bmpWatermark = null;
                try
                {
                    Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    // nudSize.Value is a decimal. The int cast drops any fraction, so a size of
                    // 12.7 is passed as 12.
                    bmpWatermark = Licensing.Watermark.CreateWatermark((Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone(),
                        frmWatermark.Instance.Position, (int)frmWatermark.Instance.nudSize.Value, frmWatermark.Instance.opacity, frmWatermark.Instance.X, frmWatermark.Instance.Y, frmWatermark.Instance.WaterMarkImage);
                    frmMain.Instance.LoadNewImage(bmpWatermark);

                    if (chkApplyAll.Checked == true)
                    {
                        AppliedToAll = LastAppliedToAll = true;
                        for (int i = 0; (i < frmMain.Instance.fplVideoImages.Controls.Count); i++)
                        {
                            ucVideoImage ucv = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[i];
                            if (ucv.ImageFilepath == ucVideoImage.EditingImageFilepath)
                                continue;

                            // The same redo, undo and transform sequence as the other bulk edits,
                            // with the watermark settings reused for each thumbnail.
                            if (ucv.RedoTempEditImage != null)
                            {
                                ucv.RedoTempEditImage.Dispose();
                                ucv.RedoTempEditImage = null;
                                GC.WaitForPendingFinalizers(); GC.Collect();
                            }
                            if (ucv.UndoTempEditImage != null)
                            {
                                ucv.UndoTempEditImage.Dispose();
                                ucv.UndoTempEditImage = null;
                                GC.WaitForPendingFinalizers(); GC.Collect();
                            }
                            // The thumbnail's pre-watermark image is kept as its undo copy before
                            // the watermark is drawn.
                            ucv.UndoTempEditImage = (Bitmap)ucv.TempEditImage.Clone();

                            Bitmap nBmp2 = Licensing.Watermark.CreateWatermark((Bitmap)ucv.TempEditImage.Clone(),
                                frmWatermark.Instance.Position, (int)frmWatermark.Instance.nudSize.Value, frmWatermark.Instance.opacity, frmWatermark.Instance.X, frmWatermark.Instance.Y, frmWatermark.Instance.WaterMarkImage);

                            if (ucv.TempEditImage != null)
                            {
                                ucv.TempEditImage.Dispose();
                                ucv.TempEditImage = null;
                                GC.WaitForPendingFinalizers(); GC.Collect();
                            }
                            // TempEditImage is replaced with a clone of the watermarked result,
                            // and the result is then disposed.
                            ucv.TempEditImage = (Bitmap)nBmp2.Clone();

                            nBmp2.Dispose();
                            nBmp2 = null;
                            GC.WaitForPendingFinalizers(); GC.Collect();

                        }
                    }
                    else
                        LastAppliedToAll = false;
                }
                catch (Exception ex)
                {
                    // Only the exception message reaches the user; the exception itself is not
                    // rethrown.
                    AppState.ShowError(ex.Message);
                }
                finally
                {
                    this.Cursor = null;
                }
            }


        }

        /// <summary>
        /// Flips the bold setting and highlights the button with activeColor while it is on. The
        /// repaint previews the change, since the text is drawn from the settings.
        /// </summary>
        private void OnBoldClick(object sender, EventArgs e)
        {
            ConvertImagesToVideo4dots.Properties.Settings.Default.TextBold = !ConvertImagesToVideo4dots.Properties.Settings.Default.TextBold;
            boldButton.BackColor = (ConvertImagesToVideo4dots.Properties.Settings.Default.TextBold == false) ? System.Windows.Forms.Control.DefaultBackColor : activeColor;
            picMain.Invalidate();
        }

        /// <summary>
        /// Italic toggle, following the same pattern as bold: the setting, the button highlight and
        /// a repaint.
        /// </summary>
        private void OnItalicsClick(object sender, EventArgs e)
        {
            ConvertImagesToVideo4dots.Properties.Settings.Default.TextItalics = !ConvertImagesToVideo4dots.Properties.Settings.Default.TextItalics;
            btnItalics.BackColor = (ConvertImagesToVideo4dots.Properties.Settings.Default.TextItalics == false) ? System.Windows.Forms.Control.DefaultBackColor : activeColor;
            picMain.Invalidate();
        }

        /// <summary>
        /// Underline toggle, following the same pattern as bold.
        /// </summary>
        private void OnUnderlineClick(object sender, EventArgs e)
        {
            ConvertImagesToVideo4dots.Properties.Settings.Default.TextUnderline = !ConvertImagesToVideo4dots.Properties.Settings.Default.TextUnderline;
            btnUnderline.BackColor = (ConvertImagesToVideo4dots.Properties.Settings.Default.TextUnderline == false) ? System.Windows.Forms.Control.DefaultBackColor : activeColor;
            picMain.Invalidate();
        }

        /// <summary>
        /// Strikethrough toggle. Its on/off highlight is shown on applyButton.
        /// </summary>
        private void OnStrikethroughClick(object sender, EventArgs e)
        {
            ConvertImagesToVideo4dots.Properties.Settings.Default.TextStrikethrough = !ConvertImagesToVideo4dots.Properties.Settings.Default.TextStrikethrough;
            applyButton.BackColor = (ConvertImagesToVideo4dots.Properties.Settings.Default.TextStrikethrough == false) ? System.Windows.Forms.Control.DefaultBackColor : activeColor;
            picMain.Invalidate();
        }

        /// <summary>
        /// The colour dialog opens at the current button colour, with its custom-colour section
        /// expanded. Cancelling leaves both the setting and the button unchanged.
        /// </summary>
        private void OnFontColorClick(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = btnFontColor.BackColor;
            cd.FullOpen = true;
            if (cd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ConvertImagesToVideo4dots.Properties.Settings.Default.TextFontColor = cd.Color;
                btnFontColor.BackColor = cd.Color;
                picMain.Invalidate();
            }
        }

        /// <summary>
        /// Enters text mode with no box yet: selectionStart is cleared and the cursor becomes an
        /// I-beam. GetWorkBmp is called here, before any text is drawn, because OnApplyTextClick
        /// later clones WorkBmp.
        /// </summary>
        private void OnAddTextClick(object sender, EventArgs e)
        {
            isTextMode = true;
            selectionStart = PointF.Empty;
            picMain.Cursor = System.Windows.Forms.Cursors.IBeam;
            frmMain.Instance.MainImageArgs.GetWorkBmp();
        }

        private void FinishTextEdit(object sender, EventArgs e)
        {
            // Removes the text overlay panel. picMain moves up by the panel's height and grows by
            // the same amount, so its bottom edge stays where it was.
            this.Controls.Remove(overlayPanel);
            picMain.Top -= overlayPanel.Height;
            picMain.Height += overlayPanel.Height;
            picMain.Cursor = null;
            isTextMode = false;
            // Clears both selection corners, so OnPictureMouseMove stops treating a text box as
            // active.
            selectionStart = selectionEnd = PointF.Empty;
            // The work bitmap is released here, which is why OnApplyTextClick must clone it before
            // calling this method.
            if (frmMain.Instance.MainImageArgs._WorkBmp != null)
            {
                frmMain.Instance.MainImageArgs._WorkBmp.Dispose();
                frmMain.Instance.MainImageArgs._WorkBmp = null;
                GC.WaitForPendingFinalizers(); GC.Collect();
            }
        }

        private void OnTextKeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Text that int.Parse cannot read is ignored, so the previous font size stays in effect.
        /// The font family is stored as well, whether or not the parse succeeds.
        /// </summary>
        private void OnFontSizeChanged(object sender, EventArgs e)
        {
            try
            {
                ConvertImagesToVideo4dots.Properties.Settings.Default.TextFontSize = int.Parse(cmbFontSize.Text);
            }
            catch
            {
            }
            ConvertImagesToVideo4dots.Properties.Settings.Default.TextFont = cmbFontFamily.Text;
            picMain.Invalidate();
        }

        /// <summary>
        /// Stores the chosen family name as typed or selected, with no check that the font exists,
        /// then repaints the preview.
        /// </summary>
        private void OnFontFamilyChanged(object sender, EventArgs e)
        {
            ConvertImagesToVideo4dots.Properties.Settings.Default.TextFont = cmbFontFamily.Text;
            picMain.Invalidate();
        }

        /// <summary>
        /// Same parse as OnFontSizeChanged but without touching the font family. This lets a partly
        /// typed size such as an empty box keep the last valid value.
        /// </summary>
        private void OnFontSizeTextChanged(object sender, EventArgs e)
        {
            try
            {
                ConvertImagesToVideo4dots.Properties.Settings.Default.TextFontSize = int.Parse(cmbFontSize.Text);
            }
            catch
            {
            }
            picMain.Invalidate();
        }

        /// <summary>
        /// isRefreshingImage is set while LoadNewImage runs and is reset in finally even if loading
        /// throws.
        /// </summary>
        private void OnApplyTextClick(object sender, EventArgs e)
        {
            picMain.Invalidate();
            try
            {
                isRefreshingImage = true;
                // The clone is handed over before FinishTextEdit disposes _WorkBmp. The text is an
                // edit of this picture alone, so a following undo leaves the thumbnails.
                LastAppliedToAll = false;
                frmMain.Instance.LoadNewImage((Bitmap)frmMain.Instance.MainImageArgs.WorkBmp.Clone());
                FinishTextEdit(null, null);
            }
            finally
            {
                isRefreshingImage = false;
            }
            picMain.Invalidate();
        }

        private void OnVerticalClick(object sender, EventArgs e)
        {
            // Vertical-text toggle, following the same pattern as bold.
            ConvertImagesToVideo4dots.Properties.Settings.Default.TextVertical = !ConvertImagesToVideo4dots.Properties.Settings.Default.TextVertical;
            btnVertical.BackColor = (ConvertImagesToVideo4dots.Properties.Settings.Default.TextVertical == false) ? System.Windows.Forms.Control.DefaultBackColor : activeColor;
            picMain.Invalidate();
        }

        private void OnNoOpClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clearing AcceptButton and CancelButton each time the form is activated stops Enter and
        /// Escape from clicking a default button while text is being typed.
        /// </summary>
        private void OnFormActivated(object sender, EventArgs e)
        {
            this.AcceptButton = null;
            this.CancelButton = null;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is disposed only on the
            // disposing path. base.Dispose runs on both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
