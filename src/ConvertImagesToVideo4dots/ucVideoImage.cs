/*
 * A user control for one photo tile in the video's slide list. The constructor loads the image,
 * fills the transition list and numbers the tile. Mouse handlers keep a Windows-style plain, Ctrl
 * and Shift selection across every tile in frmMain.Instance.fplVideoImages, using static fields
 * that all tiles share. Buttons and menu items open the photo, its folder, an editor or an audio
 * dialog.
 */
using ConvertImagesToVideo4dots.Properties;using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Drawing.Imaging;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    public class ucVideoImage : UserControl
    {
        public System.Windows.Forms.NumericUpDown nudStayDuration;
        private System.Windows.Forms.Label lblSeconds;
        public System.Windows.Forms.ComboBox cmbImageTransition;
        public System.Windows.Forms.PictureBox picSlide;
        public System.Windows.Forms.CheckBox chkDuration;
        public System.Windows.Forms.CheckBox chkImageTransition;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip cmsPhoto;
        private System.Windows.Forms.ToolStripMenuItem mnViewPhoto;
        private System.Windows.Forms.ToolStripMenuItem mnShowInWindowsExplorer;
        private System.Windows.Forms.ToolStripMenuItem mnCopyPhotoPath;
        public System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.Button btnEdit;
        public System.Windows.Forms.TextBox txtFilepath;
        public System.Windows.Forms.Button btnAudio;

        /// <summary>
        /// The path the tile was created with; the Browse button changes only ImageFilepath, so
        /// this keeps the first one.
        /// </summary>
        public string InitialImageFilepath = "";
        public string ImageFilepath = "";
        /// <summary>
        /// A clone of the loaded image, separate from picSlide.Image; it stays null if loading
        /// failed.
        /// </summary>
        public Bitmap TempEditImage = null;        

        public Bitmap UndoTempEditImage = null;
        public Bitmap RedoTempEditImage = null;

        public string AudioFilepath = "";
        public decimal AudioDelay = 0;

        bool selected = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static, so the Shift-range state is shared by every tile in the panel.
        /// </summary>
        public static bool SelectingShiftImages = false;
        /// <summary>
        /// Panel index of the range anchor; a plain click sets it to the clicked tile.
        /// </summary>
        public static int FirstShiftControlIndex = -1;

        /// <summary>
        /// Set by btnEdit_Click just before the modal editor opens, so they point at the tile being
        /// edited.
        /// </summary>
        public static string EditingImageFilepath = "";
        public static ucVideoImage EditingVideoImage = null;

        public ucVideoImage(string filepath)
        {
            InitializeComponent();

            // The guard covers only the copy of transition names from the main form's combo box.
            if (frmMain.Instance != null)
                for (int i = 0; i < frmMain.Instance.cmbImageTransition.Items.Count; i++)        
                    cmbImageTransition.Items.Add(frmMain.Instance.cmbImageTransition.Items[i].ToString());        

            ImageFilepath = filepath;
            InitialImageFilepath = filepath;

            txtFilepath.Text = Path.GetFileName(ImageFilepath);
            this.toolTip.SetToolTip(txtFilepath, ImageFilepath);

            // NumericUpDown throws if the saved duration lies outside the control's
            // Minimum..Maximum.
            nudStayDuration.Value = Settings.Default.StayDuration;

            // Any load failure is swallowed, which leaves the picture empty and TempEditImage
            // null.
            try
            {
                Image image = Image.FromFile(ImageFilepath);
                // When the setting is on, the image is turned to match its EXIF orientation before
                // it is shown or cloned.
                if (Settings.Default.RotateImageEXIF) image = ExifImageRotator.RotateImageByEXIF(image);                
                picSlide.Image = image;

                TempEditImage = (Bitmap)image.Clone();
            }
            catch { }

            // The tile is not yet in the panel here, so with 3 tiles already present this one is
            // labelled number 4.
            lblNumber.Text = Resources.PHOTO + (frmMain.Instance.fplVideoImages.Controls.Count + 1).ToString();
        }

        public bool Selected
        {
            get
            {
                return selected; 
            }
            // Invalidate forces OnPaint to draw or remove the blue border at once.
            set
            {
                selected = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only the path and its display change; the picture, TempEditImage and
        /// InitialImageFilepath keep the old file.
        /// </summary>
        void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = ImageFilepath;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                ImageFilepath = ofd.FileName;                               

                txtFilepath.Text = Path.GetFileName(ImageFilepath);
                toolTip.SetToolTip(txtFilepath, ImageFilepath);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (Selected)
            {
                // Two nested 1-pixel rectangles form a 2-pixel border, inset so that both stay
                // inside the control.
                e.Graphics.DrawRectangle(Pens.Blue, 0, 0, this.Width - 2, this.Height - 2);
                e.Graphics.DrawRectangle(Pens.Blue, 1, 1, this.Width - 4, this.Height - 4);
            }
        }

        void ucVideoImage_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Also wired to picSlide and lblSeconds, so a press on those selects the tile too. Every
        /// tile in the panel is cast and used without a null check, and the indices from
        /// Parent.Controls are used on fplVideoImages, so the parent must be that panel and hold
        /// only these tiles.
        /// </summary>
        void ucVideoImage_MouseDown(object sender, MouseEventArgs e)
        {
            #region Shift

            if ((ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                // On the first Shift click, the first selected tile in panel order becomes the
                // anchor, and then everything is cleared. With no tile selected before, this tile
                // is the anchor, so it never stays -1.
                if (!SelectingShiftImages)
                {
                    SelectingShiftImages = true;
                    FirstShiftControlIndex = -1;

                    for (int n = 0; n < frmMain.Instance.fplVideoImages.Controls.Count; n++)
                    {
                        ucVideoImage control = frmMain.Instance.fplVideoImages.Controls[n] as ucVideoImage;
                        if (control.Selected)
                            if (FirstShiftControlIndex == -1) FirstShiftControlIndex = n;
                        control.Selected = false;
                    }
                    if (FirstShiftControlIndex == -1) FirstShiftControlIndex = this.Parent.Controls.IndexOf(this);

                    // The scan above cleared every tile, so this one is selected again.
                    Selected = true;
                }
                else
                {
                    // Once SelectingShiftImages is true, no code in this class sets it back to
                    // false, so later Shift clicks reuse the stored anchor and only redraw the
                    // range.
                    for (int n = 0; n < frmMain.Instance.fplVideoImages.Controls.Count; n++)
                    {
                        ucVideoImage control = frmMain.Instance.fplVideoImages.Controls[n] as ucVideoImage;
                        control.Selected = false;
                    }
                }

                int controlIndex = this.Parent.Controls.IndexOf(this);

                // The range runs in either direction and includes both ends: with anchor 5 and
                // this tile at 2, tiles 2 to 5 are selected.
                if (FirstShiftControlIndex <= controlIndex)
                    for (int n = FirstShiftControlIndex; n <= controlIndex; n++)
                    {
                        ucVideoImage control = frmMain.Instance.fplVideoImages.Controls[n] as ucVideoImage;
                        control.Selected = true;
                    }
                else
                    for (int n = controlIndex; n <= FirstShiftControlIndex; n++)
                    {
                        ucVideoImage control = frmMain.Instance.fplVideoImages.Controls[n] as ucVideoImage;
                        control.Selected = true;
                    }
            }

            #endregion

            #region Ctrl

            else if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                // Ctrl toggles this tile alone and leaves the anchor and all other tiles
                // unchanged.
                Selected = !Selected;
            }

            #endregion

            else
            {
                // A plain click makes this tile the anchor for the next Shift click, then leaves
                // it as the only selected tile.
                FirstShiftControlIndex = this.Parent.Controls.IndexOf(this);

                for (int n = 0; n < frmMain.Instance.fplVideoImages.Controls.Count; n++)
                {
                    ucVideoImage control = frmMain.Instance.fplVideoImages.Controls[n] as ucVideoImage;
                    control.Selected = false;
                }

                Selected = true;
            }
        }

        internal void mnViewPhoto_Click(object sender, EventArgs e)
        {
            Process.Start(this.ImageFilepath);
        }      

        internal void mnShowInWindowsExplorer_Click(object sender, EventArgs e)
        {
            string file = this.ImageFilepath;

            // The /select switch opens the folder with the file highlighted; the path is quoted so
            // spaces in it survive.
            string args = string.Format("/e, /select ,\"{0}\"", file);

            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = "explorer";
            info.UseShellExecute = true;
            info.Arguments = args;
            Process.Start(info);
        }

        internal void mnCopyPhotoPath_Click(object sender, EventArgs e)
        {
            string file = this.ImageFilepath;
            Clipboard.Clear();
            Clipboard.SetText(file);
        }    

        void btnEdit_Click(object sender, EventArgs e)
        {
            // The static fields are filled before ShowDialog, which blocks until the editor
            // closes.
            ucVideoImage.EditingImageFilepath = this.ImageFilepath;
            ucVideoImage.EditingVideoImage = this;

            frmImage frmImage = new frmImage(this.ImageFilepath);
            frmImage.ShowDialog(this);
        }

        void btnAudio_Click(object sender, EventArgs e)
        {
            frmAddAudio frm = new frmAddAudio(this);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                AudioFilepath = frm.txtAudioFilepath.Text;
                // If the delay box is unchecked, the delay is stored as 0 rather than the
                // spinner's value.
                AudioDelay = frm.chkDelay.Checked ? frm.nudDelayAudio.Value : 0;
            }
            // This runs even when the dialog is cancelled; the button stays yellow whenever an
            // audio path is stored.
            this.btnAudio.BackColor = AudioFilepath != string.Empty ? Color.Yellow : SystemColors.Control;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The context menu is attached only to the picture, and MouseDown on
        /// the picture, the seconds label and the control itself all go to the selection handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmsPhoto = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnViewPhoto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnShowInWindowsExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCopyPhotoPath = new System.Windows.Forms.ToolStripMenuItem();
            this.chkDuration = new System.Windows.Forms.CheckBox();
            this.nudStayDuration = new System.Windows.Forms.NumericUpDown();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.chkImageTransition = new System.Windows.Forms.CheckBox();
            this.cmbImageTransition = new System.Windows.Forms.ComboBox();
            this.txtFilepath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblNumber = new System.Windows.Forms.Label();
            this.btnAudio = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.picSlide = new System.Windows.Forms.PictureBox();
            this.cmsPhoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStayDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSlide)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsPhoto
            // 
            this.cmsPhoto.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnViewPhoto,
            this.mnShowInWindowsExplorer,
            this.mnCopyPhotoPath});
            this.cmsPhoto.Name = StringTable.Get(50675);
            this.cmsPhoto.Size = new System.Drawing.Size(173, 70);
            // 
            // mnViewPhoto
            // 
            this.mnViewPhoto.Image = ImageResources.flash;
            this.mnViewPhoto.Name = StringTable.Get(50692);
            this.mnViewPhoto.Size = new System.Drawing.Size(172, 22);
            this.mnViewPhoto.Text = StringTable.Get(85455);
            this.mnViewPhoto.Click += new System.EventHandler(this.mnViewPhoto_Click);
            // 
            // mnShowInWindowsExplorer
            // 
            this.mnShowInWindowsExplorer.Image = ImageResources.folder;
            this.mnShowInWindowsExplorer.Name = StringTable.Get(50735);
            this.mnShowInWindowsExplorer.Size = new System.Drawing.Size(172, 22);
            this.mnShowInWindowsExplorer.Text = StringTable.Get(85466);
            this.mnShowInWindowsExplorer.Click += new System.EventHandler(this.mnShowInWindowsExplorer_Click);
            // 
            // mnCopyPhotoPath
            // 
            this.mnCopyPhotoPath.Image = ImageResources.copy;
            this.mnCopyPhotoPath.Name = StringTable.Get(50784);
            this.mnCopyPhotoPath.Size = new System.Drawing.Size(172, 22);
            this.mnCopyPhotoPath.Text = StringTable.Get(85483);
            this.mnCopyPhotoPath.Click += new System.EventHandler(this.mnCopyPhotoPath_Click);
            // 
            // chkDuration
            // 
            this.chkDuration.AutoSize = true;
            this.chkDuration.Font = new System.Drawing.Font(StringTable.Get(14621), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.chkDuration.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkDuration.Location = new System.Drawing.Point(5, 199);
            this.chkDuration.Name = StringTable.Get(85524);
            this.chkDuration.Size = new System.Drawing.Size(93, 20);
            this.chkDuration.TabIndex = 4;
            this.chkDuration.Text = StringTable.Get(85547);
            this.chkDuration.UseVisualStyleBackColor = true;
            // 
            // nudStayDuration
            // 
            this.nudStayDuration.DecimalPlaces = 1;
            this.nudStayDuration.Font = new System.Drawing.Font(StringTable.Get(14621), 9.75F);
            this.nudStayDuration.Location = new System.Drawing.Point(94, 197);
            this.nudStayDuration.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.nudStayDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudStayDuration.Name = StringTable.Get(53919);
            this.nudStayDuration.Size = new System.Drawing.Size(53, 22);
            this.nudStayDuration.TabIndex = 5;
            this.nudStayDuration.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblSeconds
            // 
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.BackColor = System.Drawing.Color.Transparent;
            this.lblSeconds.Font = new System.Drawing.Font(StringTable.Get(14621), 9.75F, System.Drawing.FontStyle.Bold);
            this.lblSeconds.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSeconds.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSeconds.Location = new System.Drawing.Point(149, 200);
            this.lblSeconds.Name = StringTable.Get(14372);
            this.lblSeconds.Size = new System.Drawing.Size(41, 16);
            this.lblSeconds.TabIndex = 63;
            this.lblSeconds.Text = StringTable.Get(85568);
            this.lblSeconds.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucVideoImage_MouseDown);
            // 
            // chkImageTransition
            // 
            this.chkImageTransition.AutoSize = true;
            this.chkImageTransition.Font = new System.Drawing.Font(StringTable.Get(14621), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.chkImageTransition.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkImageTransition.Location = new System.Drawing.Point(8, 225);
            this.chkImageTransition.Name = StringTable.Get(85577);
            this.chkImageTransition.Size = new System.Drawing.Size(151, 20);
            this.chkImageTransition.TabIndex = 6;
            this.chkImageTransition.Text = StringTable.Get(85614);
            this.chkImageTransition.UseVisualStyleBackColor = true;
            // 
            // cmbImageTransition
            // 
            this.cmbImageTransition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImageTransition.Font = new System.Drawing.Font(StringTable.Get(14621), 9.75F);
            this.cmbImageTransition.FormattingEnabled = true;
            this.cmbImageTransition.Location = new System.Drawing.Point(8, 251);
            this.cmbImageTransition.Name = StringTable.Get(53950);
            this.cmbImageTransition.Size = new System.Drawing.Size(167, 24);
            this.cmbImageTransition.TabIndex = 7;
            // 
            // txtFilepath
            // 
            this.txtFilepath.Location = new System.Drawing.Point(5, 151);
            this.txtFilepath.Name = StringTable.Get(85651);
            this.txtFilepath.ReadOnly = true;
            this.txtFilepath.Size = new System.Drawing.Size(154, 20);
            this.txtFilepath.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(163, 150);
            this.btnBrowse.Name = StringTable.Get(54715);
            this.btnBrowse.Size = new System.Drawing.Size(27, 22);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = StringTable.Get(18931);
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblNumber.Font = new System.Drawing.Font(StringTable.Get(14621), 9.75F, System.Drawing.FontStyle.Bold);
            this.lblNumber.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNumber.Location = new System.Drawing.Point(10, 4);
            this.lblNumber.Name = StringTable.Get(85674);
            this.lblNumber.Size = new System.Drawing.Size(40, 16);
            this.lblNumber.TabIndex = 75;
            this.lblNumber.Text = StringTable.Get(85693);
            // 
            // btnAudio
            // 
            this.btnAudio.Image = ImageResources.audio_waveform_16;
            this.btnAudio.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAudio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAudio.Location = new System.Drawing.Point(97, 173);
            this.btnAudio.Name = StringTable.Get(85702);
            this.btnAudio.Size = new System.Drawing.Size(90, 20);
            this.btnAudio.TabIndex = 3;
            this.btnAudio.Text = StringTable.Get(85719);
            this.btnAudio.UseVisualStyleBackColor = true;
            this.btnAudio.Click += new System.EventHandler(this.btnAudio_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Image = ImageResources.edit;
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnEdit.Location = new System.Drawing.Point(4, 173);
            this.btnEdit.Name = StringTable.Get(85732);
            this.btnEdit.Size = new System.Drawing.Size(90, 20);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = StringTable.Get(42287);
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // picSlide
            // 
            this.picSlide.ContextMenuStrip = this.cmsPhoto;
            this.picSlide.Location = new System.Drawing.Point(5, 23);
            this.picSlide.Name = StringTable.Get(85747);
            this.picSlide.Size = new System.Drawing.Size(186, 124);
            this.picSlide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSlide.TabIndex = 0;
            this.picSlide.TabStop = false;
            this.picSlide.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucVideoImage_MouseDown);
            // 
            // ucVideoImage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.btnAudio);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.picSlide);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtFilepath);
            this.Controls.Add(this.cmbImageTransition);
            this.Controls.Add(this.chkImageTransition);
            this.Controls.Add(this.nudStayDuration);
            this.Controls.Add(this.lblSeconds);
            this.Controls.Add(this.chkDuration);
            this.Name = StringTable.Get(85764);
            this.Size = new System.Drawing.Size(194, 278);
            this.Click += new System.EventHandler(this.ucVideoImage_Click);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucVideoImage_MouseDown);
            this.cmsPhoto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudStayDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSlide)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
