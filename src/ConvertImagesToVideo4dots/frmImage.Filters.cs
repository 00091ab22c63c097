/*
 * Applies one effect chosen from the image editor's filter menu, either to the picture being
 * edited alone or, with apply-all checked, to every other thumbnail in the main form's image strip
 * as well. One click handler dispatches on the clicked item's Name. Plain filters run inside a
 * loop over the thumbnails, and each non-edited thumbnail gets a filtered clone plus a one-step
 * undo copy, while items under Individual Options open a dialog and return early. The edited
 * picture's result passes through img and filtered, gets the selection drawn over it and is handed
 * to frmMain.Instance.LoadNewImage. State is shared through frmMain.Instance (main image and
 * thumbnail panel), ucVideoImage's static editing markers and this form's AppliedToAll and
 * LastAppliedToAll flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots {
  public partial class frmImage : CustomForm {
    /// <summary>
    /// Handles a click on any filter menu item. The cursor becomes a wait cursor on entry and is
    /// reset in the finally block on every exit, including the early returns of the dialog branches
    /// and any exception; nothing is caught here, so an exception still reaches the caller after
    /// the reset.
    /// </summary>
    private void OnFilterMenuItemClick(object sender, EventArgs e) {
      try {
        this.Cursor = Cursors.WaitCursor;
        // sender must be a ToolStripMenuItem, otherwise this cast throws InvalidCastException
        // before any image is copied.
        ToolStripMenuItem tsMenuItem = (ToolStripMenuItem)sender;
        // Dispatch compares the designer Name, not the visible Text. A plain filter item whose
        // Name is changed matches no branch: the edited picture is reloaded unchanged, and in
        // apply-all mode every other thumbnail gets an unchanged copy and loses its previous undo
        // image.
        string MenuName = tsMenuItem.Name;
        // The effects with a dialog (the Individual Options, handled after the loop) change the
        // edited picture alone once their dialog is confirmed, so they leave the thumbnails as
        // they are.
        bool dialogEffect = tsMenuItem.OwnerItem.Text == "Individual Options";
        // img starts as a copy of the main image's _Bmp, so no filter works on the shown bitmap
        // itself. For dialog items img stays null; that is only harmless because each dialog item
        // reaches one of the returning branches below before img would be used.
        Bitmap img = dialogEffect ? null : (Bitmap)frmMain.Instance.MainImageArgs._Bmp.Clone();
        Bitmap filtered = null;

        // LastAppliedToAll records the mode of this click; a dialog effect sets it once its dialog
        // is confirmed. This method only ever sets AppliedToAll to true and never clears it.
        if (!dialogEffect && chkApplyAll.Checked == false) LastAppliedToAll = false; 
        else if (!dialogEffect) {
          LastAppliedToAll = true;
          AppliedToAll = true;
        }

        // With apply-all off, the body runs once and breaks after the first pass. With no
        // thumbnails at all, the body never runs and img stays the unfiltered copy; for a dialog
        // effect it never runs either. Example: apply-all on with 4 thumbnails, 3 of them not
        // being edited, gives 3 new TempEditImage and undo pairs, and the edited one feeds img.
        for (int i = 0; !dialogEffect && i < frmMain.Instance.fplVideoImages.Controls.Count; i++) {
          // Every control in fplVideoImages is cast to ucVideoImage, so any other control type in
          // that panel throws here.
          ucVideoImage v = ((ucVideoImage)(frmMain.Instance.fplVideoImages.Controls[i]));

          if (filtered != null) {
            // In apply-all mode filtered outlives an iteration only when it held the edited
            // picture's result, because the non-edited branch disposes and nulls it. This releases
            // that result once img has its own clone.
            filtered.Dispose(); filtered = null; GC.WaitForPendingFinalizers(); GC.Collect();
          }

          // Single mode filters a clone of the main image, and so does apply-all for the edited
          // picture. Apply-all filters each other thumbnail's own TempEditImage, so the effect
          // stacks on that picture's earlier edits.
          if (Instance.chkApplyAll.Checked == false || v == ucVideoImage.EditingVideoImage) filtered = (Bitmap)img.Clone();
          else filtered = (Bitmap)v.TempEditImage.Clone();
          // The filters that return a new bitmap leave this copy behind; it is disposed after them.
          Bitmap filterInput = filtered;

          // BitmapFilter calls change filtered in place. The other filter classes and ColorSpace
          // return a new bitmap that replaces the reference. A name matching no branch, including
          // the dialog items handled after the loop, leaves the copy unchanged.
          if (MenuName == "smoothToolStripMenuItem") BitmapFilter.Smooth(filtered, 1);
          else if (MenuName == "meanRemovalToolStripMenuItem") BitmapFilter.MeanRemoval(filtered, 9);
          else if (MenuName == "quickEdgeDetectionToolStripMenuItem") BitmapFilter.EdgeDetectQuick(filtered);
          else if (MenuName == "horizontalEdgeDetectionToolStripMenuItem") BitmapFilter.EdgeDetectHorizontal(filtered);
          else if (MenuName == "verticalEdgeDetectionToolStripMenuItem") BitmapFilter.EdgeDetectVertical(filtered);
          else if (MenuName == "homogenityEdgeDetectionToolStripMenuItem") BitmapFilter.EdgeDetectHomogenity(filtered, 0);
          //Group2
          else if (MenuName == "differenceEdgeDetectionToolStripMenuItem") BitmapFilter.EdgeDetectDifference(filtered, 0);
          else if (MenuName == "smoothEdgesToolStripMenuItem") BitmapFilter.EdgeEnhance(filtered, 0);
          else if (MenuName == "randomJitterToolStripMenuItem") BitmapFilter.RandomJitter(filtered, 5);
          else if (MenuName == "swirlAntiClockwiseToolStripMenuItem") BitmapFilter.Swirl(filtered, 0.04, false);
          else if (MenuName == "swirlClockwiseToolStripMenuItem") BitmapFilter.Swirl(filtered, 0.04, true);
          else if (MenuName == "sphereCounterClockwiseToolStripMenuItem") BitmapFilter.Sphere(filtered, false);
          else if (MenuName == "sphereClockwiseToolStripMenuItem") BitmapFilter.Sphere(filtered, true);
          else if (MenuName == "timeWarpLeftToolStripMenuItem") BitmapFilter.TimeWarp(filtered, 15, false);
          else if (MenuName == "timeWarpRightToolStripMenuItem") BitmapFilter.TimeWarp(filtered, 15, true);
          else if (MenuName == "moireToolStripMenuItem") { BitmapFilter.Moire(filtered, 3.0); }
          else if (MenuName == "clockwiseToolStripMenuItem") BitmapFilter.Water(filtered, 15, false);
          else if (MenuName == "counterClockwiseToolStripMenuItem") BitmapFilter.Water(filtered, 15, true);
          else if (MenuName == "xToolStripMenuItem11") BitmapFilter.Pixelate(filtered, 15, false);
          else if (MenuName == "yToolStripMenuItem") BitmapFilter.Pixelate(filtered, 15, true);
          //Group3
          else if (MenuName == "averageToolStripMenuItem") {
            // Each convolution branch creates a new kernel instance and names its type as the
            // generic argument. Adding a kernel therefore means adding both the class and a branch
            // that names it twice.
            var filter = new Blur3x3Filter();
            filtered = Convolution.ConvolutionFilter<Blur3x3Filter>(filtered, filter);
          }
          else if (MenuName == "averageToolStripMenuItem1") {
            // This name differs from the 3x3 average item's name only by the suffix 1; this branch
            // runs the 5x5 blur kernel.
            var filter = new Blur5x5Filter();
            filtered = Convolution.ConvolutionFilter<Blur5x5Filter>(filtered, filter);
          }
          else if (MenuName == "gaussian13x3ToolStripMenuItem") {
            var filter = new Gaussian3x3BlurFilter();
            filtered = Convolution.ConvolutionFilter<Gaussian3x3BlurFilter>(filtered, filter);
          }
          else if (MenuName == "gaussian5x5ToolStripMenuItem") {
            var filter = new Gaussian5x5BlurFilter();
            filtered = Convolution.ConvolutionFilter<Gaussian5x5BlurFilter>(filtered, filter);
          }
          else if (MenuName == "softenToolStripMenuItem") {
            var filter = new SoftenFilter();
            filtered = Convolution.ConvolutionFilter<SoftenFilter>(filtered, filter);
          }
          else if (MenuName == "motionBlurToolStripMenuItem") {
            var filter = new MotionBlurFilter();
            filtered = Convolution.ConvolutionFilter<MotionBlurFilter>(filtered, filter);
          }
          else if (MenuName == "diagonalLeftToRightToolStripMenuItem") {
            var filter = new MotionBlurLeftToRightFilter();
            filtered = Convolution.ConvolutionFilter<MotionBlurLeftToRightFilter>(filtered, filter);
          }
          else if (MenuName == "diagonalRightToLeftToolStripMenuItem") {
            var filter = new MotionBlurRightToLeftFilter();
            filtered = Convolution.ConvolutionFilter<MotionBlurRightToLeftFilter>(filtered, filter);
          }
          else if (MenuName == "sharpenToolStripMenuItem") {
            var filter = new SharpenFilter();
            filtered = Convolution.ConvolutionFilter<SharpenFilter>(filtered, filter);
          }
          else if (MenuName == "defaultToolStripMenuItem") {
            // The generic name defaultToolStripMenuItem selects Sharpen3x3Filter; the link between
            // item and kernel exists only in this comparison.
            var filter = new Sharpen3x3Filter();
            filtered = Convolution.ConvolutionFilter<Sharpen3x3Filter>(filtered, filter);
          }
          else if (MenuName == "factor3ToolStripMenuItem") {
            // factor3ToolStripMenuItem runs Sharpen3x3FactorFilter, a separate kernel class from
            // the plain 3x3 sharpen above.
            var filter = new Sharpen3x3FactorFilter();
            filtered = Convolution.ConvolutionFilter<Sharpen3x3FactorFilter>(filtered, filter);
          }
          else if (MenuName == "sharpen5x5ToolStripMenuItem") {
            var filter = new Sharpen5x5Filter();
            filtered = Convolution.ConvolutionFilter<Sharpen5x5Filter>(filtered, filter);
          }
          else if (MenuName == "intenseSharpenToolStripMenuItem") {
            var filter = new IntenseSharpenFilter();
            filtered = Convolution.ConvolutionFilter<IntenseSharpenFilter>(filtered, filter);
          }
          else if (MenuName == "diagonalLeftToolStripMenuItem") {
            // diagonalLeftToolStripMenuItem runs the class named EmbossFilter; the next emboss
            // items run the 45 degree, top-left to bottom-right and intense emboss kernels.
            var filter = new EmbossFilter();
            filtered = Convolution.ConvolutionFilter<EmbossFilter>(filtered, filter);
          }
          else if (MenuName == "default45ToolStripMenuItem") {
            var filter = new Emboss45DegreeFilter();
            filtered = Convolution.ConvolutionFilter<Emboss45DegreeFilter>(filtered, filter);
          }
          else if (MenuName == "diagonalLeftToRight45ToolStripMenuItem") {
            var filter = new EmbossTopLeftBottomRightFilter();
            filtered = Convolution.ConvolutionFilter<EmbossTopLeftBottomRightFilter>(filtered, filter);
          }
          else if (MenuName == "intenseToolStripMenuItem") {
            var filter = new IntenseEmbossFilter();
            filtered = Convolution.ConvolutionFilter<IntenseEmbossFilter>(filtered, filter);
          }
          //Group3=Noise Removal
          else if (MenuName == "mean115x5ToolStripMenuItem") filtered = MedianFilters.MedianFilter(filtered, 11);
          else if (MenuName == "mean135x5ToolStripMenuItem") filtered = MedianFilters.MedianFilter(filtered, 13);
          else if (MenuName == "median33ToolStripMenuItem") filtered = MedianFilters.MedianFilter(filtered, 3);
          else if (MenuName == "median55ToolStripMenuItem") filtered = MedianFilters.MedianFilter(filtered, 5);
          else if (MenuName == "median77ToolStripMenuItem") filtered = MedianFilters.MedianFilter(filtered, 7);
          else if (MenuName == "median99ToolStripMenuItem") filtered = MedianFilters.MedianFilter(filtered, 9);
          else if (MenuName == "motionBlur5x5ToolStripMenuItem") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.MotionBlur5x5);
          else if (MenuName == "at135DegreesToolStripMenuItem") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.MotionBlur5x5At135Degrees);
          else if (MenuName == "at45DegreesToolStripMenuItem") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.MotionBlur5x5At45Degrees);
          else if (MenuName == "motionBlur7x7ToolStripMenuItem") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.MotionBlur7x7);
          else if (MenuName == "at45DegreesToolStripMenuItem1") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.MotionBlur7x7At45Degrees);
          else if (MenuName == "motionBlur9x9ToolStripMenuItem") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.MotionBlur9x9);
          else if (MenuName == "at135DegreesToolStripMenuItem2") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.MotionBlur9x9At135Degrees);
          else if (MenuName == "at45DegreesToolStripMenuItem2") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.MotionBlur9x9At45Degrees);
          else if (MenuName == "mean3x3ToolStripMenuItem") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.Mean3x3);
          else if (MenuName == "mean5x5ToolStripMenuItem") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.Mean5x5);
          else if (MenuName == "mean7x7ToolStripMenuItem") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.Mean7x7);
          else if (MenuName == "mean9x9ToolStripMenuItem") filtered = BlurFilters.ImageBlurFilter(filtered, BlurFilters.BlurType.Mean9x9);
          else if (MenuName == "laplacian3x3ToolStripMenuItem") filtered = EdgeDetectionFilters.Laplacian3x3Filter(filtered, true);
          else if (MenuName == "laplacian3x3ofGaussian3x3FilteredImageToolStripMenuItem") filtered = EdgeDetectionFilters.Laplacian3x3OfGaussian3x3Filter(filtered);
          else if (MenuName == "laplacian3x3ofGaussian5x5FilteredImageToolStripMenuItem") filtered = EdgeDetectionFilters.Laplacian3x3OfGaussian5x5Filter1(filtered);
          else if (MenuName == "otherWayAroundToolStripMenuItem") filtered = EdgeDetectionFilters.Laplacian3x3OfGaussian5x5Filter2(filtered);
          else if (MenuName == "laplacian3x3ToolStripMenuItem1") filtered = EdgeDetectionFilters.Laplacian3x3Filter(filtered, false);
          else if (MenuName == "laplacian5x5ToolStripMenuItem") filtered = EdgeDetectionFilters.Laplacian5x5Filter(filtered, true);
          else if (MenuName == "laplacian5x5OfGaussian3x3FilteredImageToolStripMenuItem") filtered = EdgeDetectionFilters.Laplacian5x5OfGaussian3x3Filter(filtered);
          else if (MenuName == "laplacian5x5OfGaussian5x5FilteredImageToolStripMenuItem") filtered = EdgeDetectionFilters.Laplacian5x5OfGaussian5x5Filter1(filtered);
          else if (MenuName == "otherWayAroundToolStripMenuItem1") filtered = EdgeDetectionFilters.Laplacian5x5OfGaussian5x5Filter2(filtered);
          else if (MenuName == "laplacian5x5ToolStripMenuItem1") filtered = EdgeDetectionFilters.Laplacian5x5Filter(filtered, false);
          else if (MenuName == "laplacianOfGaussianToolStripMenuItem") filtered = EdgeDetectionFilters.LaplacianOfGaussianFilter(filtered);
          else if (MenuName == "omnidirectionToolStripMenuItem") filtered = EdgeDetectionFilters.Sobel3x3Filter(filtered, true);
          else if (MenuName == "directTransversalToolStripMenuItem") filtered = EdgeDetectionFilters.Sobel3x3Filter(filtered, false);
          else if (MenuName == "omnidirectionToolStripMenuItem1") filtered = EdgeDetectionFilters.KirschFilter(filtered, true);
          else if (MenuName == "directTransversalToolStripMenuItem1") filtered = EdgeDetectionFilters.KirschFilter(filtered, false);
          else if (MenuName == "omnidirectionToolStripMenuItem2") filtered = EdgeDetectionFilters.PrewittFilter(filtered, true);
          else if (MenuName == "directTransversalToolStripMenuItem2") filtered = EdgeDetectionFilters.PrewittFilter(filtered, false);
          else if (MenuName == "eDF145degreSymmetricalStandardDeviationSpatialFilterKernelToolStripMenuItem") {
            // This long item name runs EdgeDetection45DegreeFilter, and the next one runs
            // EdgeDetectionTopLeftBottomRightFilter; both return a new bitmap as the other
            // convolution branches do.
            var filter = new EdgeDetection45DegreeFilter();
            filtered = Convolution.ConvolutionFilter<EdgeDetection45DegreeFilter>(filtered, filter);
          }
          else if (MenuName == "eDFLeftToRightEmbossToolStripMenuItem") {
            var filter = new EdgeDetectionTopLeftBottomRightFilter();
            filtered = Convolution.ConvolutionFilter<EdgeDetectionTopLeftBottomRightFilter>(filtered, filter);
          }
          //Group4=Image Colour Filtering
          else if (MenuName == "sepiaToolStripMenuItem") filtered = ColorSpace.Sepia(filtered);
          else if (MenuName == "invertToolStripMenuItem") {
            // Negative and Grayscale, like Sepia, hand back a new bitmap, so the input copy is
            // released by the identity check after the chain.
            filtered = ColorSpace.Negative(filtered);
          }
          else if (MenuName == "monochromeToolStripMenuItem") {
            filtered = ColorSpace.Grayscale(filtered);
          }
          //Group5=8 Bit Mask Based Filtering
          else if (MenuName == "prewitt3x3x4ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Prewitt3x3x4);
          else if (MenuName == "prewitt3x3x8ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Prewitt3x3x8);
          else if (MenuName == "prewitt5x5x4ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Prewitt5x5x4);
          else if (MenuName == "sobel3x3x4ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Sobel3x3x4);
          else if (MenuName == "sobel3x3x8ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Sobel3x3x8);
          else if (MenuName == "sobel5x5x4ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Sobel5x5x4);
          else if (MenuName == "scharr3x3x4ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Scharr3x3x4);
          else if (MenuName == "scharr3x3x8ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Scharr3x3x8);
          else if (MenuName == "scharr5x5x4ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Scharr5x5x4);
          else if (MenuName == "kirsch3x3x4ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Kirsch3x3x4);
          else if (MenuName == "kirsch3x3x8ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Kirsch3x3x8);
          else if (MenuName == "isotropic3x3x4ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Isotropic3x3x4);
          else if (MenuName == "isotropic3x3x8ToolStripMenuItem") filtered = CompassEdgeFilters.CompassEdgeDetectionFilter(filtered, CompassEdgeFilters.CompassEdgeDetectionType.Isotropic3x3x8);
          // A reference comparison tells the two filter styles apart. An in-place BitmapFilter
          // call or an unmatched name leaves filtered equal to filterInput, and the copy is kept.
          // A returning filter leaves the input unused, and it is disposed here. Example: Sepia on
          // clone A returns new bitmap B, so filtered is B, filterInput is A, and A is disposed.
          if (filtered != filterInput) filterInput.Dispose();

          // Single mode stops here. img takes a copy of the result, and filtered stays alive
          // until it is disposed after the loop.
          if (Instance.chkApplyAll.Checked == false) { img.Dispose(); img = (Bitmap)filtered.Clone(); break; }

          // In apply-all mode the edited picture is found here by file path. Its result only
          // replaces img; its own TempEditImage and UndoTempEditImage are not touched in this
          // method.
          if (v.ImageFilepath == ucVideoImage.EditingImageFilepath) { img.Dispose(); img = (Bitmap)filtered.Clone(); }
          else if (v.ImageFilepath != ucVideoImage.EditingImageFilepath) {
            // Only one undo level is kept. The earlier UndoTempEditImage is disposed and replaced
            // by a clone of the thumbnail's picture as it was just before this filter, so a second
            // filter click overwrites the undo of the first.
            if (v.UndoTempEditImage != null) { v.UndoTempEditImage.Dispose(); v.UndoTempEditImage = null; GC.WaitForPendingFinalizers(); GC.Collect(); }
            v.UndoTempEditImage = (Bitmap)v.TempEditImage.Clone();

            //Set Temp Edit Image = New Edit Image
            if (v.TempEditImage != null) { v.TempEditImage.Dispose(); v.TempEditImage = null; GC.WaitForPendingFinalizers(); GC.Collect(); }
            // The thumbnail gets its own clone, because filtered is disposed on the next line.
            v.TempEditImage = (Bitmap)filtered.Clone();

            // Disposing here leaves filtered null, so the check at the top of the next iteration
            // skips it.
            filtered.Dispose(); filtered = null; GC.WaitForPendingFinalizers(); GC.Collect();
          }
        }

        //INDIVIDUAL OPTIONS
        if (MenuName == "biTonalBitmapToolStripMenuItem")
        {
          // Dialog effects reach this point without the loop. Each returns before the reload at
          // the end, so this method does not load the dialog's result (IWorkForm does on OK). Only
          // the two branches that read a dialog's choices call LoadNewImage themselves.
          frmBiTonalBitmap frm3 = new frmBiTonalBitmap();
          // frm3 here is a frmBiTonalBitmap. The same local name is reused in later branches for
          // other dialog types, which compiles because each branch has its own block scope.
          if (frm3.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
          }
          return;
        }
        else if (MenuName == "booleanJITEdgeDetectionToolStripMenuItem")
        {
          frmBooleanEdgeDetection frm9 = new frmBooleanEdgeDetection();
          // The ShowDialog result is ignored here, and the same holds for the cartoon effect and
          // ASCII art branches: the method returns in the same way whether the dialog is confirmed
          // or cancelled.
          frm9.ShowDialog();
          return;
        }
        else if (MenuName == "cartoonEffectToolStripMenuItem1")
        {
          frmImageCartoonEffect frm10 = new frmImageCartoonEffect();
          frm10.ShowDialog();
          return;
        }
        else if (MenuName == "differenceOfGaussianToolStripMenuItem")
        {
          frmDifferenceOfGaussians frm11 = new frmDifferenceOfGaussians();

          if (frm11.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
            this.Cursor = Cursors.WaitCursor;
            // The dialog's choice is applied to a fresh copy of MainImageArgs.Bmp, not the _Bmp
            // used by the plain filters, and no selection overlay is drawn on this result before
            // it is loaded.
            Bitmap source = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
            Bitmap result = null;
            // Macro passes the copy through as the result. Types 1, 3 and 5 call the Type1 method
            // and types 2, 4 and 6 call the Type2 method, with different flags and last argument
            // (0, 128 or 96). Example: Type6 calls DifferenceOfGaussians3x5Type2(source, true,
            // false, 96). Any other item text leaves result null, and null is what LoadNewImage
            // then receives.
            if (frm11.cmbEdgeDetection.SelectedItem.ToString() == "Macro") result = source;
            else if (frm11.cmbEdgeDetection.SelectedItem.ToString() == "Type1") result = DifferenceOfGaussiansFilters.DifferenceOfGaussians3x5Type1(source, false, false,0);
            else if (frm11.cmbEdgeDetection.SelectedItem.ToString() == "Type2") result = DifferenceOfGaussiansFilters.DifferenceOfGaussians3x5Type2(source, false, false, 0);
            else if (frm11.cmbEdgeDetection.SelectedItem.ToString() == "Type3") result = DifferenceOfGaussiansFilters.DifferenceOfGaussians3x5Type1(source, true, true, 0);
            else if (frm11.cmbEdgeDetection.SelectedItem.ToString() == "Type4") result = DifferenceOfGaussiansFilters.DifferenceOfGaussians3x5Type2(source, true, true, 0);
            else if (frm11.cmbEdgeDetection.SelectedItem.ToString() == "Type5") result = DifferenceOfGaussiansFilters.DifferenceOfGaussians3x5Type1(source, true, false, 128);
            else if (frm11.cmbEdgeDetection.SelectedItem.ToString() == "Type6") result = DifferenceOfGaussiansFilters.DifferenceOfGaussians3x5Type2(source, true, false, 96);

            // The wait cursor is cleared before LoadNewImage runs; the finally block clears it
            // again on return.
            this.Cursor = null;
            // source is disposed only when a filter made a new bitmap. Under Macro, result is
            // source, and it must stay alive because it is the bitmap being loaded.
            if (result != source) source.Dispose();
            // A dialog effect changes only the edited picture, so this click is recorded as not
            // applied to all; AppliedToAll keeps whatever value it had.
            LastAppliedToAll = false;
            frmMain.Instance.LoadNewImage(result);
          }
          return;
        }
        else if (MenuName == "gradientBasedEdgeDetectionToolStripMenuItem")
        {
          frmGradientBasedEdgeDetection frm13 = new frmGradientBasedEdgeDetection();
          if (frm13.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
          }
          return;
        }
        else if (MenuName == "morphologicalEdgeDetectionToolStripMenuItem")
        {
          // The pelrozo.com dialogs are named by their full namespace. Like the other
          // result-ignoring dialog branches, this one does nothing with OK beyond returning.
          ConvertImagesToVideo4dots.pelrozo.com.frmMorphologicalEdgeDetection frm14 = new ConvertImagesToVideo4dots.pelrozo.com.frmMorphologicalEdgeDetection();
          if (frm14.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
          }
          return;
        }
        else if (MenuName == "sharpenEdgeDetectionToolStripMenuItem")
        {
          ConvertImagesToVideo4dots.pelrozo.com.frmSharpenEdgeDetection frm15 = new ConvertImagesToVideo4dots.pelrozo.com.frmSharpenEdgeDetection();
          if (frm15.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
          }
          return;
        }
        else if (MenuName == "oilPaintingCartoonFilterToolStripMenuItem")
        {
          frmOilPaintingCartoonFilter frm16 = new frmOilPaintingCartoonFilter();
          if (frm16.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
          }
          return;
        }
        else if (MenuName == "weightedDifferenceOfGaussianEdgeDetectionToolStripMenuItem")
        {
          ConvertImagesToVideo4dots.pelrozo.com.frmWeightedDifferenceOfGaussians frm17 = new ConvertImagesToVideo4dots.pelrozo.com.frmWeightedDifferenceOfGaussians();
          if (frm17.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
          }
          return;
        }
        else if (MenuName == "solariseToolStripMenuItem")
        {
          frmSolarize frm18 = new frmSolarize();
          if (frm18.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
          }
          return;
        }
        else if (MenuName == "abstractColourFilterToolStripMenuItem")
        {
          frmImageAbstractColourFilter frm3 = new frmImageAbstractColourFilter();
          if (frm3.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
          }
          return;
        }
        else if (MenuName == "averageColourFilterToolStripMenuItem")
        {
          frmImageColourAverage frm3 = new frmImageColourAverage();
          if (frm3.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
          }
          return;
        }
        else if (MenuName == "aSCIIArtToolStripMenuItem")
        {
          frmImageASCIIArt frm3 = new frmImageASCIIArt();
          frm3.ShowDialog();
          return;
        }
        else if (MenuName == "erorsionDilationMorphologyToolStripMenuItem")
        {
          frmImageErosionDilation frm3 = new frmImageErosionDilation();

          if (frm3.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
            this.Cursor = Cursors.WaitCursor;
            Bitmap source = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
            Bitmap result = null;

            // Macro again passes the copy through untouched. Any other item text is read as the
            // filter size.
            if (frm3.cmbFilterSize.SelectedItem.ToString() == "Macro") result = source;
            else
            {
              int filterSize = 0;
              // Example: item text 5 parses to filterSize 5 and goes to the morphology call chosen
              // by the first checked radio button, in the order dilate, erode, open, closed. Text
              // that does not parse, or no checked radio button, leaves result null, and null is
              // loaded. The B, G and R checkboxes are passed in that order to every call.
              if (int.TryParse(frm3.cmbFilterSize.SelectedItem.ToString(), out filterSize))
              {
                if (frm3.rdDilate.Checked == true) result = MorphologyFilters.DilateAndErodeFilter(source, filterSize, MorphologyFilters.MorphologyType.Dilation, frm3.chkB.Checked, frm3.chkG.Checked, frm3.chkR.Checked);
                else if (frm3.rdErode.Checked == true) result = MorphologyFilters.DilateAndErodeFilter(source, filterSize, MorphologyFilters.MorphologyType.Erosion, frm3.chkB.Checked, frm3.chkG.Checked, frm3.chkR.Checked);
                else if (frm3.rdOpen.Checked == true) result = MorphologyFilters.OpenMorphologyFilter(source, filterSize, frm3.chkB.Checked, frm3.chkG.Checked, frm3.chkR.Checked);
                else if (frm3.rdClosed.Checked == true) result = MorphologyFilters.CloseMorphologyFilter(source, filterSize, frm3.chkB.Checked, frm3.chkG.Checked, frm3.chkR.Checked);
              }
            }
            this.Cursor = null;
            // Same ownership rule as the Difference of Gaussians branch: source survives only when
            // Macro makes it the loaded result.
            if (result != source) source.Dispose();
            LastAppliedToAll = false;
            frmMain.Instance.LoadNewImage(result);
          }
          return;
        }
        else if (MenuName == "stainedGlassToolStripMenuItem")
        {
          ConvertImagesToVideo4dots.pelrozo.com.frmStainedGlassImageFilter frm15 = new ConvertImagesToVideo4dots.pelrozo.com.frmStainedGlassImageFilter();
          if (frm15.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
          }
          return;
        }

        // After the loop, filtered still holds a bitmap in single mode (kept past the break) and
        // in apply-all mode when the edited picture was the last thumbnail. With no thumbnails, or
        // when the last thumbnail was not the edited one, it is already null.
        if (filtered != null) { filtered.Dispose(); filtered = null; GC.WaitForPendingFinalizers(); GC.Collect(); }

        // img is copied before it is disposed on the next line, so filtered becomes the only
        // holder of the final picture.
        filtered = (Bitmap)img.Clone();

        // img is no longer needed once filtered holds its clone; releasing it here leaves only
        // filtered and the overlay copy below.
        img.Dispose(); img = null; GC.WaitForPendingFinalizers(); GC.Collect();

        // The selection overlay is drawn from filtered, which is disposed right after, so only
        // tempBmp is handed to LoadNewImage.
        Bitmap tempBmp = frmMain.Instance.MainImageArgs.DrawSelectionOnImage(filtered);
        filtered.Dispose(); filtered = null; GC.WaitForPendingFinalizers(); GC.Collect();

        // Only plain filters reach this reload, and it is the only place where they update the
        // edited picture; the thumbnails were already updated inside the loop.
        frmMain.Instance.LoadNewImage(tempBmp);
        // picMain is invalidated so that it repaints with the image LoadNewImage has just set.
        Instance.picMain.Invalidate();
      }
      finally { this.Cursor = null; }
    }
  }
}
