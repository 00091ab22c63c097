/*
 * Loads an image file into the main form's shared MainImageArgs and shows it in picMain, scaled to
 * fit while keeping its aspect ratio and centred. The paint handler draws the working bitmap if
 * there is one, else the base bitmap, and records the painted rectangle in MainImageArgs. In text
 * mode it first renders the typed text onto a copy of the image, which becomes the working bitmap.
 * Filter menu items open separate dialogs owned by this form. On OK the edited bitmap, and
 * optionally every other slide's pending edit, are written to new temp PNG files and swapped into
 * the slide controls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    public partial class frmImage : CustomForm
    {
		private System.Windows.Forms.MenuStrip mainMenu;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
		private System.Windows.Forms.ToolStripMenuItem effectsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem colorMenuItem;
		private System.Windows.Forms.ToolStripMenuItem textMenuItem;
		public System.Windows.Forms.PictureBox picMain;
		private System.Windows.Forms.ToolStripMenuItem filterMenu;
		private System.Windows.Forms.ToolStripMenuItem imageMenuItem;
		public System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
		public System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rotateMenuItem;
		private System.Windows.Forms.ToolStripMenuItem flipMenuItem;
		private System.Windows.Forms.ToolStripMenuItem resizeMenuItem;
		private System.Windows.Forms.ToolStripSeparator menuSeparator;
		private System.Windows.Forms.ToolStripMenuItem cropMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomInMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomOutMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rotateLeftMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rotateRightMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem previewMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem languageMenuItem;
		private System.Windows.Forms.ToolStripMenuItem recentMenuItem;
		private System.Windows.Forms.Panel overlayPanel;
		private System.Windows.Forms.Button boldButton;
		private System.Windows.Forms.ComboBox cmbFontSize;
		private System.Windows.Forms.ComboBox cmbFontFamily;
		private System.Windows.Forms.Button applyButton;
		private System.Windows.Forms.Button btnUnderline;
		private System.Windows.Forms.Button btnItalics;
		private System.Windows.Forms.Button btnFontColor;
		private System.Windows.Forms.ToolStripMenuItem windowMenuItem;
		private TextBox hiddenFocusTextBox;
		private Label textLabel;
		private Button chooseColorButton;
		private Button chooseFontButton;
		private Button btnVertical;
		public CheckBox chkApplyAll;
		/// <summary>
		/// Mode flags read by the paint handler: ellipse mode draws a hatched ellipse over the
		/// selection, crop selection draws a white rectangle, and text mode renders the text of
		/// hiddenFocusTextBox at selectionStart.
		/// </summary>
		private bool isEllipseMode = false;
		private bool cropSelecting = false;
		private bool isTextMode = false;
		private bool endPointSet = false;
		/// <summary>
		/// Point.Empty (0,0) means "not set", so a selection starting exactly at the control's
		/// top-left corner is treated as having no start.
		/// </summary>
		PointF selectionStart = Point.Empty;
		PointF selectionEnd = Point.Empty;
		PointF textLocation = Point.Empty;
		private bool isPreviewEnabled = true;
		private int pageIndex = 0;
		private string lastStatusText = "";
		private Color activeColor = Color.Yellow;
		/// <summary>
		/// When true, OK also commits the TempEditImage of every other slide, not just the one
		/// being edited.
		/// </summary>
		public bool AppliedToAll = false;
		public bool LastAppliedToAll = false;
    	/// <summary>
    	/// While true, the paint handler returns at once and draws nothing.
    	/// </summary>
    	private bool isRefreshingImage = false;

		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Requires frmMain.Instance to exist, since the loaded image is stored in its
        /// MainImageArgs rather than in this form.
        /// </summary>
        public frmImage(string filepath)
        {
			// Required for Windows Form Designer support
            InitializeComponent();
            // The static Instance is set before the image loads, so it already points to this form
            // if loading throws.
            Instance = this;
			Image nImage = Image.FromFile(filepath);
			if (Properties.Settings.Default.RotateImageEXIF)
				nImage = ExifImageRotator.RotateImageExif(nImage);
            // The clone is optionally rotated first by its EXIF orientation, and it becomes the
            // base bitmap; clearing the working bitmap stops an earlier edit from being painted
            // over the new image.
            frmMain.Instance.MainImageArgs._Bmp = (Bitmap)nImage.Clone();
            frmMain.Instance.MainImageArgs.WorkBmp = null;  //remove any work Image
            // Disposing the loaded image leaves only the clone in MainImageArgs; the forced
            // collection runs straight after to reclaim memory from large bitmaps.
            nImage.Dispose();
            nImage = null;
            GC.WaitForPendingFinalizers();
            GC.Collect();
            picMain.Invalidate();	
			// The overlay panel is taken off the form, so it is not shown unless it is added back.
			Controls.Remove(overlayPanel);
        }
	
		/// <summary>
		/// Static handle to the open editor, which other code can use to reach picMain and the
		/// public checkbox and menu items.
		/// </summary>
		public static frmImage Instance = null;
		
		/// <summary>
		/// Each adjustment dialog is shown modelessly with this form as owner, so the editor stays
		/// usable while the dialog is open.
		/// </summary>
		private void OnRedGreenBlueClick(object sender, EventArgs e)
		{
			frmRedGreenBlue l_frmRGB = new frmRedGreenBlue();
			l_frmRGB.Show(this);
		}
		
		private void OnBrightnessContrastClick(object sender, EventArgs e)
		{
			frmBrightnessContrast l_frmBC = new frmBrightnessContrast();
			l_frmBC.Show(this);
		}
		
		private void OnHslClick(object sender, EventArgs e)
		{
			frmHSL l_frmHSL = new frmHSL();
			l_frmHSL.Show(this);
		}
		
		private void OnReplaceColorClick(object sender, EventArgs e)
		{
			frmReplaceColor formCd = new frmReplaceColor();
			formCd.Show(this);
		}
		
		/// <summary>
		/// Starts a new ellipse selection: the cross cursor is shown and both points are cleared,
		/// so nothing is drawn until both are set again.
		/// </summary>
		private void OnSelectAreaClick(object sender, EventArgs e)
		{
			Cursor = Cursors.Cross;
			isEllipseMode = true;
			selectionStart = Point.Empty;
			selectionEnd = Point.Empty;
		}
		
		/// <summary>
		/// Runs on every repaint of picMain, so it rebuilds the text preview and recomputes the
		/// painted bounds each time; other code reads those bounds from MainImageArgs.
		/// </summary>
		private void OnPicMainPaint(object sender, PaintEventArgs e)
		{
			if (isRefreshingImage) return;
            if(frmMain.Instance!=null && frmMain.Instance.MainImageArgs != null)
            {
				// Font style flags are combined from the saved text settings, so bold, italic,
				// underline and strikeout can apply together.
				if(isTextMode && selectionStart != Point.Empty)
				{
					FontStyle s = FontStyle.Regular;
					if (Properties.Settings.Default.TextBold)
						s |= FontStyle.Bold;
					if (Properties.Settings.Default.TextItalics)
						s |= FontStyle.Italic;
					if (Properties.Settings.Default.TextUnderline)
						s |= FontStyle.Underline;
					if (Properties.Settings.Default.TextStrikethrough)
						s |= FontStyle.Strikeout;
					Font sFont = new Font(Properties.Settings.Default.TextFont, (float)Properties.Settings.Default.TextFontSize, s);
					Brush sb = new SolidBrush(Properties.Settings.Default.TextFontColor);
					
					// The text is drawn on a clone of Bmp, never on the base bitmap, so each
					// repaint starts from the unedited image and the preview does not pile up.
					Bitmap TempImage = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
					using (Graphics MainGraphics = Graphics.FromImage(TempImage))
					{
						if (Properties.Settings.Default.TextVertical)
						{
							StringFormat verticalFormat = new StringFormat(StringFormatFlags.DirectionVertical);
							// selectionEnd is derived from the measured text size, so it marks the
							// bottom-right of the text block at selectionStart.
							SizeF sf = MainGraphics.MeasureString(hiddenFocusTextBox.Text, sFont, selectionStart, verticalFormat);
							selectionEnd = new PointF(selectionStart.X + sf.Width, selectionStart.Y + sf.Height);
							MainGraphics.DrawString(hiddenFocusTextBox.Text, sFont, sb, new RectangleF(selectionStart.X, selectionStart.Y, sf.Width, sf.Height), verticalFormat);
							verticalFormat.Dispose();
						}
						else
						{
							SizeF sf = MainGraphics.MeasureString(hiddenFocusTextBox.Text, sFont, selectionStart, StringFormat.GenericDefault);
							selectionEnd = new PointF(selectionStart.X + sf.Width, selectionStart.Y + sf.Height);
							MainGraphics.DrawString(hiddenFocusTextBox.Text, sFont, sb, new RectangleF(selectionStart.X, selectionStart.Y, sf.Width, sf.Height));
						}
					}
					sb.Dispose();
					sFont.Dispose();
					//Saved memory allocation
					if (frmMain.Instance.MainImageArgs._WorkBmp != null)
					{
						// The previous preview bitmap is disposed before it is replaced, so a
						// repaint does not leave an extra full-size bitmap behind.
						frmMain.Instance.MainImageArgs._WorkBmp.Dispose();
						frmMain.Instance.MainImageArgs._WorkBmp = null;
						GC.WaitForPendingFinalizers();
						GC.Collect();
					}
					frmMain.Instance.MainImageArgs._WorkBmp = TempImage;
				}
				
				
            	decimal pWidth = 0;
            	decimal pHeight = 0;
            	
            	// The working bitmap takes priority over the base bitmap, both for sizing and for
            	// drawing.
            	if (frmMain.Instance.MainImageArgs._WorkBmp == null)
	            {
	            	pWidth = frmMain.Instance.MainImageArgs._Bmp.Width;
	            	pHeight = frmMain.Instance.MainImageArgs._Bmp.Height;
            	}
	            else
	            {
	            	pWidth = frmMain.Instance.MainImageArgs._WorkBmp.Width;
	            	pHeight = frmMain.Instance.MainImageArgs._WorkBmp.Height;
             	}
                //We will call the PictureBox pMB, and calculate the top image w and h and parts for the page
                decimal pMBWidth = picMain.Width;
                decimal pMBHeight = picMain.Height;
                // rWidth is the height when the image fills the box width, and rHeight is the
                // width when it fills the box height. Example: an 800x600 image in a 400x400 box
                // gives rWidth 300, which is not more than 400, so ht=300 and wt=400.
                decimal rWidth = pMBWidth * pHeight / pWidth;
                decimal rHeight = pMBHeight * pWidth / pHeight;
                int wt = -1;	//width
                int ht = -1;	//height
                if (rWidth > pMBHeight)
                {
                    ht = (int)pMBHeight; wt = (int)(rHeight);
                }
                else
                {
                    ht = (int)rWidth; wt = (int)pMBWidth;
                }
                // Centres the scaled image. In the example above, iL = 200 - 200 = 0 and iT = 200
                // - 150 = 50.
                int iL = picMain.Width / 2 - wt / 2;
                int iT = picMain.Height / 2 - ht / 2;
                if (frmMain.Instance.MainImageArgs._WorkBmp == null)
                {
                    e.Graphics.DrawImage(frmMain.Instance.MainImageArgs._Bmp, new Rectangle(iL, iT, wt, ht));
                }
                else
                {
                    e.Graphics.DrawImage(frmMain.Instance.MainImageArgs._WorkBmp, new Rectangle(iL, iT, wt, ht));
                }
                //We save the work size of the picture to be used to calculate coordinates of the click of the 
                //text and the drawing of the border
                frmMain.Instance.MainImageArgs.PaintedWidth = wt;
                frmMain.Instance.MainImageArgs.PaintedHeight = ht;
                frmMain.Instance.MainImageArgs.PaintedLeft = iL;
                frmMain.Instance.MainImageArgs.PaintedTop = iT;
				// The selection shapes are drawn on the control's Graphics, over the painted
				// image, so they are not part of any bitmap.
				if (isEllipseMode && selectionStart != Point.Empty && selectionEnd != Point.Empty)
				{
					HatchBrush br = new HatchBrush(HatchStyle.DashedUpwardDiagonal, Color.Blue, Color.Transparent);
					e.Graphics.FillEllipse(br, new RectangleF(selectionStart.X, selectionStart.Y, selectionEnd.X - selectionStart.X, selectionEnd.Y - selectionStart.Y));
					br.Dispose();
				}
				else if(cropSelecting && selectionStart != Point.Empty && selectionEnd != Point.Empty)
				{
					// The crop outline is a 3-pixel white pen; like the ellipse, it is drawn only
					// when both selection points are set.
					Pen pn = new Pen(Brushes.White, 3);
					e.Graphics.DrawRectangle(pn,selectionStart.X,selectionStart.Y,selectionEnd.X-selectionStart.X,selectionEnd.Y - selectionStart.Y);
					pn.Dispose();
				}
            }
		}
		
		/// <summary>
		/// Each committed image goes to a new temp PNG named with a 32-hex-digit GUID and is
		/// recorded in AppState.FileGenerationHelperFiles; the slide's path is then pointed at that
		/// file.
		/// </summary>
		private void OnOkClick(object sender, EventArgs e)
        {
            // Every other slide gets the edits applied to it (its TempEditImage) in its own temp
            // PNG, and its path is replaced.
            if (AppliedToAll)
            {
				foreach(Control c in frmMain.Instance.fplVideoImages.Controls)
				{
					// Every control in fplVideoImages is cast to ucVideoImage, so any other
					// control type there throws an InvalidCastException.
					ucVideoImage cl = (ucVideoImage)c;
					// The slide being edited is found by comparing file paths and is skipped here,
					// because it is committed from MainImageArgs further down.
					if(cl.ImageFilepath != ucVideoImage.EditingImageFilepath)
					{
						// A new name in the temp folder; the image is written there and the path
						// is recorded.
						string tempFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
                        // The slide's picture gets a clone of the edit rather than TempEditImage
                        // itself, so disposing the old picture image does not touch the pending
                        // edit.
                        cl.TempEditImage.Save(tempFilePath, System.Drawing.Imaging.ImageFormat.Png);
						Image oldSlide = cl.picSlide.Image;
						cl.picSlide.Image = (Image)cl.TempEditImage.Clone();
						if (oldSlide != null) oldSlide.Dispose();
						cl.ImageFilepath = tempFilePath;
    					AppState.FileGenerationHelperFiles.Add(tempFilePath);
    					// After a commit the slide's redo and undo images are disposed and
    					// cleared, so neither can bring back the state from before the commit.
    					if (cl.RedoTempEditImage != null)
                        {
                            cl.RedoTempEditImage.Dispose();
                            cl.RedoTempEditImage = null;
                        }
                        if (cl.UndoTempEditImage != null)
                        {
                            cl.UndoTempEditImage.Dispose();
                            cl.UndoTempEditImage = null;
                        }
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                        cl.Invalidate();
					}	
				}
            }
            
            // The current bitmap is written to its own new temp file, so the source file the
            // editor was opened from is never overwritten.
            string filepath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            frmMain.Instance.MainImageArgs.Bmp.Save(filepath, System.Drawing.Imaging.ImageFormat.Png);
            // The slide's former images are disposed once replaced.
            Image oldImage = ucVideoImage.EditingVideoImage.picSlide.Image;
            // The slide's picture and its TempEditImage each get a separate clone, and each
            // replaced image is disposed only after the new one is assigned.
            ucVideoImage.EditingVideoImage.picSlide.Image = (Image)frmMain.Instance.MainImageArgs.Bmp.Clone();
            if (oldImage != null) oldImage.Dispose();
            oldImage = ucVideoImage.EditingVideoImage.TempEditImage;
            ucVideoImage.EditingVideoImage.TempEditImage = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
            if (oldImage != null) oldImage.Dispose();
            ucVideoImage.EditingVideoImage.ImageFilepath = filepath;
            AppState.FileGenerationHelperFiles.Add(filepath);
            // Setting DialogResult closes the form when it was opened with ShowDialog and returns
            // OK to the caller.
            DialogResult = DialogResult.OK;			
		}
		
		/// <summary>
		/// Cancel only sets the dialog result, so no temp files are written and no slide images or
		/// paths are changed.
		/// </summary>
		private void OnCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
        
	}
}
