using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;
using ConvertImagesToVideo4dots.Properties;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Records a narration against the slides' timing. The strip shows five slides at a time with a
    /// red line at the current second, and OK gives the saved file to a tile.
    /// </summary>
    public class frmNarrate : CustomForm
    {
        /// <summary>
        /// MM_MCINOTIFY is the message MCI sends to this window when a play started with notify
        /// ends.
        /// </summary>
        private const int MM_MCINOTIFY = 953;

        private System.Windows.Forms.Timer timer1;
        private Label lblElapsed;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbRecord;
        private ToolStripButton tsbPause;
        public TextBox txtAudioFilepath;
        private Label lblFilename;
        private Button btnSelectAudioFile;
        private Label label1;
        private Label lblSumSeconds;
        private ComboBox cmbMicrophone;
        private Label label5;
        private ToolStripButton tsbPreview;
        private Button btnOk;
        private Button btnCancel;
        private PictureBox pbImages;
        private CheckBox chkStopRecordingWhenTimeLimit;
        private CheckBox chkRecordintAddAsFirstItem;
        private CheckBox chkAddAudioToAllSelectedItems;

        public List<string> Images = new List<string>();
        /// <summary>
        /// Paint reads the first Count - 1 entries as the start seconds of the slides and uses
        /// dTotalSeconds as the end of the last one.
        /// </summary>
        public List<decimal> slideTimes = new List<decimal>();
        public Stopwatch stopWatch = new Stopwatch();
        private int iTimerCount = 0;
        /// <summary>
        /// The slideshow length in seconds from BuildVideoCommands. It serves as the recording
        /// limit and as the end of the last slide, and stays 0 when there are no slides.
        /// </summary>
        private decimal dTotalSeconds = 0;

        /// <summary>
        /// The page of slides the cached strip in OldBitmap shows. The value -1 makes the first
        /// paint draw it.
        /// </summary>
        private int FirstSlideNumber = -1;
        private int LastSlideNumber = -1;
        private Bitmap OldBitmap = null;
        private System.ComponentModel.IContainer components = null;

        public frmNarrate()
        {
            InitializeComponent();

            // Set on construction, so Instance refers to the dialog made last.
            Instance = this;
        }

        //source: a static variable can be accessed globally via its class without creating an instance of the class!!!
        public static frmNarrate Instance = null;
        #region timer & stopwatch
        /// <summary>
        /// Runs every 100 ms, the timer's default interval since none is set, while a recording or
        /// preview runs.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            iTimerCount++;
            TimeSpan timeSpan = stopWatch.Elapsed;
            string text = "";
            if(timeSpan.Hours > 0)
                text += timeSpan.Hours.ToString("00") + ":";
            text += timeSpan.Minutes.ToString("00") + ":";
            text += timeSpan.Seconds.ToString("00") + ".";
            // Shows tenths of a second: 1 min 5.37 s reads "01:05.3". Hours appear only from one
            // hour on.
            text += (timeSpan.Milliseconds / 100).ToString().Substring(0, 1);
            
            lblElapsed.Text = text;

            // tsbPlay_Click sets the tag "FromPlay": a preview of the recording is playing and it
            // ends with the recording.
            if (tsbPause.Tag == "FromPlay")
            {
                //stop when the sound tracks have finished playing
                if (!AudioTest.IsMusicPlaying())
                {
                    tsbStop_Click(null, null);
                }
            }
            // "FromStop" marks a recording, which ends at the slideshow's length when the box is
            // ticked.
            if (tsbPause.Tag == "FromStop" && chkStopRecordingWhenTimeLimit.Checked)
            {
                if (timeSpan.TotalSeconds >= (double)dTotalSeconds)
                {
                    tsbStop_Click(null, null);
                }
            }
            // Repainted on each tick, so the red line follows the stopwatch.
            pbImages.Invalidate();
        }

        #endregion

        #region events
        private void btnSelectAudioFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "mp3 files (*.mp3)|*.mp3";
            // The dialog opens on the current file only if that file exists.
            if (txtAudioFilepath.Text != string.Empty && File.Exists(txtAudioFilepath.Text))
            {
                dlg.FileName = txtAudioFilepath.Text;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtAudioFilepath.Text = dlg.FileName;
            }
        }

        private void lblSumSeconds_Click(object sender, EventArgs e)
        {
        }

        private void frmNarrate_Load(object sender, EventArgs e)
        {
            if (txtAudioFilepath.Text == string.Empty)
            {
                // With no path given, the file goes to the user's Music folder.
                txtAudioFilepath.Text = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "RA_Speech.mp3");
            }
            #region fill cmbMicrophone
            WaveInDevices Microphones = new WaveInDevices();
            for (int n = 0; n < Microphones.Count; n++)
            {
                this.cmbMicrophone.Items.Add(Microphones[n]);
            }
            if (this.cmbMicrophone.Items.Count > 0)
                this.cmbMicrophone.SelectedIndex = 0;

            if (Settings.Default.RecordingDeviceID != string.Empty)
            {
                // A saved device name takes over from the first entry; a name that is not in the
                // list is kept as typed text.
                this.cmbMicrophone.Text = Settings.Default.RecordingDeviceID;
            }
            #endregion

            // Read before an empty list returns below, so that OK saves them back unchanged.
            chkRecordintAddAsFirstItem.Checked = Settings.Default.RecordingAddToFirst;
            chkAddAudioToAllSelectedItems.Checked = Settings.Default.RecordingAddToSelected;
            chkStopRecordingWhenTimeLimit.Checked = Settings.Default.StopRecordingWhenTime;

            #region fill slideTimes and Images with time(secs) and images for recording a narration
            // Without slides there is nothing to time: the total stays 0 and the strip paints
            // nothing.
            if (frmMain.Instance.fplVideoImages.Controls.Count == 0) return;
            #region
            // The main window's list is replaced by one entry built from the tiles' ticked values,
            // not added to.
            frmMain.Instance.SlideExceptions.Clear();
            SlideExceptionSlide sesTop;
            sesTop = new SlideExceptionSlide();
            for (int n = 0; n < frmMain.Instance.fplVideoImages.Controls.Count; n++)
            {
                ucVideoImage uc = frmMain.Instance.fplVideoImages.Controls[n] as ucVideoImage;
                if (uc.chkDuration.Checked)
                {
                    SlideExceptionStayDuration sesStayDuration = new SlideExceptionStayDuration();
                    sesStayDuration.SlideNumber = n - 1;
                    sesStayDuration.StayDuration = uc.nudStayDuration.Value;
                    sesTop.StayDurationExceptions.Add(sesStayDuration);
                }
                if (uc.chkImageTransition.Checked)
                {
                    SlideExceptionImageTransition sesImageTransfer = new SlideExceptionImageTransition();
                    // The transition from this slide, numbered as StartConversionClicked numbers it.
                    sesImageTransfer.SlideNumber = n;
                    sesImageTransfer.ImageTransition = uc.cmbImageTransition.SelectedIndex;
                    sesTop.ImageTransitionExceptions.Add(sesImageTransfer);
                }
            }
            frmMain.Instance.SlideExceptions.Add(sesTop);
            #endregion

            // BuildVideoCommands gets empty first two arguments here; only Total and
            // SlideStartTimes are read from it.
            Constants commands = new Constants();
            List<string> lstNewImageFilenames = new List<string>();
            for (int n = 0; n < frmMain.Instance.fplVideoImages.Controls.Count; n++)
            {
                string filepath = ((ucVideoImage)frmMain.Instance.fplVideoImages.Controls[n]).ImageFilepath;
                lstNewImageFilenames.Add(filepath);
            }
            // Images holds the tiles' files in tile order, the same order as slideTimes.
            Images.Clear();
            for (int n = 0; n < lstNewImageFilenames.Count; n++)
            {
                Images.Add(lstNewImageFilenames[n]);
            }


            commands.BuildVideoCommands("", "", lstNewImageFilenames, 
                                                                        frmOutputFormat.GetExtension(),
                                                                        frmOutputFormat.GetVideoArgs(),
                                                                        frmOutputFormat.GetAudioArgs(),
                                                                        Settings.Default.BackgroundMusic, 
                                                                        Settings.Default.LoopBackgroundMusic);

            lblSumSeconds.Text = commands.Total.ToString("0.#").Replace(",", ".");
            dTotalSeconds = commands.Total;
            slideTimes = commands.SlideStartTimes;

            // Split into whole seconds and milliseconds for the TimeSpan: 75.45 s gives 75 s and
            // 450 ms, shown as "01:15.4".
            decimal wholeSeconds = decimal.Truncate(dTotalSeconds);
            decimal Miliseconds_remained = (dTotalSeconds - wholeSeconds) * 1000;
            int Miliseconds = (int)decimal.Truncate(Miliseconds_remained);
            TimeSpan t = new TimeSpan(0, 0, 0, (int)wholeSeconds, Miliseconds);
            string text = "";
            if (t.Hours > 0)
                text += t.Hours.ToString("00") + ":";
            text += t.Minutes.ToString("00") + ":";
            text += t.Seconds.ToString("00") + ".";
            text += (t.Milliseconds / 100).ToString().Substring(0, 1);
            lblSumSeconds.Text = text;
            #endregion
        }

        private void tsbRecord_Click(object sender, EventArgs e)
        {
            tsbPause.Enabled = true;
            tsbPreview.Enabled = false;

            // tsbRecord.Tag holds the state: "FromStop" starts a recording, "FromPlay" pauses it,
            // and "FromPause" resumes it.
            if (tsbRecord.Tag == "FromStop")
            {
                // The device is chosen before the recording starts.
                AudioTest.RecordingDevice = cmbMicrophone.Text;
                AudioTest.RecordAudioStart();
                AudioTest.PlayAllMusic();
                
                timer1.Enabled = true;
                // Reset before Start, so the time counts from zero and lines up with the slide
                // start times.
                stopWatch.Reset();
                stopWatch.Start();

                tsbRecord.Tag = "FromPlay";
                tsbRecord.Image = ImageResources.media_pause;
                // Lets the tick tell a recording from a preview and apply the time limit to it.
                tsbPause.Tag = "FromStop";
            }
            else if (tsbRecord.Tag == "FromPlay")
            {
                AudioTest.PauseAllMusic();

                tsbRecord.Tag = "FromPause";
                tsbRecord.Image = ImageResources.nav_plain_blue;
                timer1.Enabled = false;
                // The stopwatch stops with the pause, so the red line resumes from the same place.
                stopWatch.Stop();
            }
            else if (tsbRecord.Tag == "FromPause")
            {
                AudioTest.PlayAllMusic();

                tsbRecord.Tag = "FromPlay";
                tsbRecord.Image = ImageResources.media_pause;
                timer1.Enabled = true;
                stopWatch.Start();
            }
        }

        public void tsbStop_Click(object sender, EventArgs e)
        {
            // "FromPlay" means a preview is stopped. Any other tag means a recording, running or
            // paused, and it is saved to the chosen file.
            if (tsbPause.Tag == "FromPlay")
            {
                AudioTest.StopAllMusic();
                AudioTest.RecordAudioStop();
                
                tsbPause.Tag = "FromStop";

                tsbRecord.Enabled = true;
                tsbPreview.Enabled = true;

                stopWatch.Stop();
                stopWatch.Reset();
                timer1.Enabled = false;
                tsbPause.Enabled = false;
            }
            else // from pause
            {
                tsbPause.Enabled = false;
                tsbRecord.Image = ImageResources.nav_plain_blue;
                tsbRecord.Tag = "FromStop";
                // Saved before the recorder is closed.
                AudioTest.SaveRecording(txtAudioFilepath.Text);
                AudioTest.StopPlayback();
                AudioTest.RecordAudioClose();

                timer1.Enabled = false;
                stopWatch.Stop();
                stopWatch.Reset();
                tsbPreview.Enabled = true;
            }
        }

        private void tsbPlay_Click(object sender, EventArgs e)
        {
            AudioTest.RecordingFilepath = txtAudioFilepath.Text;
            
            AudioTest.RecordingFile = string.Format("{0}", AudioTest.RecordingFilepath);
            AudioTest.OpenRecording();
            AudioTest.PlayRecording();
            iTimerCount = 0;
                
            timer1.Enabled = true;
            stopWatch.Reset();
            stopWatch.Start();


            tsbPreview.Enabled = false;
            // Lets the tick and the stop button tell a preview from a recording.
            tsbPause.Tag = "FromPlay";
            // Recording stays off while the preview plays; stopping turns it back on.
            tsbRecord.Enabled = false;
            tsbPause.Enabled = true;
        }

        #endregion

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case MM_MCINOTIFY:
                    // WParam 1 means the playback reached its end, so the preview is stopped as if
                    // Stop had been clicked.
                    if (m.WParam.ToInt32() == 1) //playback finished successfully
                    {
                        this.tsbStop_Click(null, null);
                    }
                    break;
            }

            // pass along all messages, especially those that are not processed
            base.WndProc(ref m);
        }

        #region pbImages_Paint
        private void pbImages_Paint(object sender, PaintEventArgs e)
        {
            if (frmMain.Instance.fplVideoImages.Controls.Count == 0) return;

            int TopSlideNumber = 0;
            decimal d = (decimal)stopWatch.Elapsed.TotalSeconds;
            // Finds the slide whose span from its start to the next start holds the current
            // second; the last slide ends at dTotalSeconds. Past the end, slide 0 is taken.
            for (int n = 0; n < slideTimes.Count - 1; n++)
            {
                decimal t1 = new decimal();
                t1 = slideTimes[n];
                decimal t2 = this.dTotalSeconds;
                if (n != slideTimes.Count - 2) 
                {
                    t2 = slideTimes[n + 1];
                }
                if (d >= t1 && d < t2)
                {
                    TopSlideNumber = n;
                    break;
                }
            }
            // Slides are shown in pages of five: slide index 7 gives slides 5 to 9, cut back to
            // the last slide at the end.
            int first_pn = TopSlideNumber / 5 * 5;
            int last_pn = TopSlideNumber / 5 * 5 + 4;
            if (last_pn >= slideTimes.Count - 1)
            {
                last_pn = slideTimes.Count - 2;
            }
            decimal first_t1 = slideTimes[first_pn];
            decimal last_t2 = new decimal();
            if (last_pn == slideTimes.Count - 2)
            {
                last_t2 = this.dTotalSeconds;
            }
            else
            {
                last_t2 = slideTimes[last_pn + 1];
            }
            string filename = System.IO.Path.GetFileName(Images[first_pn]);
            ucVideoImage uc = ((ucVideoImage)frmMain.Instance.fplVideoImages.Controls[0]);
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            SizeF size = e.Graphics.MeasureString(filename, uc.txtFilepath.Font);

            int sect = pbImages.Width / 5;
            int height = pbImages.Height - (int)size.Height - 2;
            // The strip is drawn again only when the page differs from the cached one; otherwise
            // OldBitmap is reused.
            if (first_pn != FirstSlideNumber && last_pn != LastSlideNumber)
            {
                #region
                // One section, a fifth of the box's width, for each slide on the page.
                Bitmap bitmap = new Bitmap((last_pn - first_pn + 1) * sect, pbImages.Height);
                int i = 0;
                using (Graphics canvas = Graphics.FromImage(bitmap))
                {
                    for (int p = first_pn; p < first_pn + 5 && p < slideTimes.Count - 1; p++)
                    {
                        canvas.DrawRectangle(Pens.Black, new Rectangle(i * sect, 0, sect, height));
                        Image bmp = Image.FromFile(Images[p]);
                        if (Settings.Default.RotateImageEXIF)
                        {
                            bmp = ExifImageRotator.ExifRotateWhenNecessaryAndApplyTransformation(bmp);
                        }
                        decimal w1 = bmp.Width;
                        decimal h1 = bmp.Height;
                        decimal w2 = sect;
                        decimal h2 = height;
                        // Fits the picture into sect × height while keeping its aspect. For
                        // example, 4000×3000 into 182×130: fixHeight is 136.5, which is more than
                        // 130, so the picture is drawn 173×130.
                        decimal fixHeight = ((h1 * w2 / w1));
                        decimal fixWidth = ((w1 * h2 / h1));
                        decimal new_w2 = 0;
                        decimal new_h2 = 0;
                        if (fixHeight > h2)
                        {
                            new_w2 = fixWidth;
                            new_h2 = h2;
                        }
                        else
                        {
                            new_h2 = fixHeight;
                            new_w2 = w2;
                        }
                        canvas.DrawImage(bmp, new Rectangle(i * sect, 0, (int)new_w2, (int)new_h2),
                            new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                        // Image.FromFile keeps the file locked until the image is disposed.
                        bmp.Dispose();

                        string name = System.IO.Path.GetFileName(Images[p]);
                        canvas.DrawString(name, uc.txtFilepath.Font, Brushes.Black,
                                    new RectangleF(i * sect, height + 2, Math.Min(size.Width, (float)new_w2), size.Height));
                        // Slides are numbered from 1, as on the tiles.
                        canvas.DrawString("#" + (p + 1).ToString(), uc.lblNumber.Font, Brushes.Blue, new PointF(i * sect, 0));

                        i++;
                    }
                }
                // The previous strip is freed before the new one replaces it.
                if (OldBitmap != null)
                {
                    OldBitmap.Dispose();
                    OldBitmap = null;
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
                OldBitmap = (Bitmap)bitmap.Clone();
                bitmap.Dispose();
                bitmap = null;
                GC.WaitForPendingFinalizers();
                GC.Collect();
                // Records the page the cache now shows.
                FirstSlideNumber = first_pn;
                LastSlideNumber = last_pn;
                #endregion
            }

            e.Graphics.DrawImage(OldBitmap, 0, 0);

            // The red line sits at the share of the page's time that has passed, times the page's
            // width. For a page from 10 s to 20 s that is 910 px wide, the line at 15 s is at 455.
            decimal block = (last_pn - first_pn + 1) * sect;
            decimal sum = last_t2 - first_t1;
            decimal elapsed = d - first_t1;
            decimal pos = (elapsed * block) / sum;
            e.Graphics.DrawLine(Pens.Red, (int)pos, 0, (int)pos, height);

        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Settings are saved only on OK, so Cancel keeps the previous ones.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //save next time setting
            Settings.Default.RecordingAddToFirst = chkRecordintAddAsFirstItem.Checked;
            Settings.Default.RecordingAddToSelected = chkAddAudioToAllSelectedItems.Checked;
            Settings.Default.StopRecordingWhenTime = chkStopRecordingWhenTimeLimit.Checked;
            Settings.Default.RecordingDeviceID = this.cmbMicrophone.Text;

            //Add to
            try
            {
                // Nothing is assigned unless the recording was saved to that path.
                if (File.Exists(txtAudioFilepath.Text))
                {
                    // The two boxes exclude each other, so at most one of these branches applies.
                    if (chkRecordintAddAsFirstItem.Checked && frmMain.Instance.fplVideoImages.Controls.Count > 0)
                    {
                        ucVideoImage uc = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[0];
                        uc.AudioFilepath = txtAudioFilepath.Text;
                        uc.btnAudio.BackColor = Color.Yellow;
                    }
                    else if (chkAddAudioToAllSelectedItems.Checked && frmMain.Instance.fplVideoImages.Controls.Count > 0)
                    {
                        for (int n = 0; n < frmMain.Instance.fplVideoImages.Controls.Count; n++)
                        {
                            ucVideoImage uc = frmMain.Instance.fplVideoImages.Controls[n] as ucVideoImage;
                            if (uc.Selected)
                            {
                                uc.AudioFilepath = txtAudioFilepath.Text;
                                uc.btnAudio.BackColor = Color.Yellow;
                                // Only the first selected tile from the top gets the recording.
                                break;
                            }
                        }
                    }
                }
            }
            catch { }

            this.DialogResult = DialogResult.OK;
        }

        private void chkAddAudioToAllSelectedItems_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking the other box raises its handler, which does nothing because that box is
            // now unticked, so the two handlers do not loop.
            if (this.chkAddAudioToAllSelectedItems.Checked)
            {
                this.chkRecordintAddAsFirstItem.Checked = false;
            }
        }

        private void chkRecordintAddAsFirstItem_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkRecordintAddAsFirstItem.Checked)
            {
                this.chkAddAudioToAllSelectedItems.Checked = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds timer1, so the timer is disposed with the dialog.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNarrate));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cmbMicrophone = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblSumSeconds = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectAudioFile = new System.Windows.Forms.Button();
            this.txtAudioFilepath = new System.Windows.Forms.TextBox();
            this.lblFilename = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbRecord = new System.Windows.Forms.ToolStripButton();
            this.tsbPause = new System.Windows.Forms.ToolStripButton();
            this.tsbPreview = new System.Windows.Forms.ToolStripButton();
            this.lblElapsed = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbImages = new System.Windows.Forms.PictureBox();
            this.chkStopRecordingWhenTimeLimit = new System.Windows.Forms.CheckBox();
            this.chkRecordintAddAsFirstItem = new System.Windows.Forms.CheckBox();
            this.chkAddAudioToAllSelectedItems = new System.Windows.Forms.CheckBox();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImages)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // cmbMicrophone
            // 
            this.cmbMicrophone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.cmbMicrophone.FormattingEnabled = true;
            this.cmbMicrophone.Location = new System.Drawing.Point(178, 154);
            this.cmbMicrophone.Name = "cmbMicrophone";
            this.cmbMicrophone.Size = new System.Drawing.Size(182, 24);
            this.cmbMicrophone.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.DarkBlue;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(12, 155);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 16);
            this.label5.TabIndex = 90;
            this.label5.Text = "Recording Device :";
            // 
            // lblSumSeconds
            // 
            this.lblSumSeconds.AutoSize = true;
            this.lblSumSeconds.BackColor = System.Drawing.Color.Transparent;
            this.lblSumSeconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblSumSeconds.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSumSeconds.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSumSeconds.Location = new System.Drawing.Point(175, 121);
            this.lblSumSeconds.Name = "lblSumSeconds";
            this.lblSumSeconds.Size = new System.Drawing.Size(44, 16);
            this.lblSumSeconds.TabIndex = 71;
            this.lblSumSeconds.Text = "00:00";
            this.lblSumSeconds.Click += new System.EventHandler(this.lblSumSeconds_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(15, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 16);
            this.label1.TabIndex = 70;
            this.label1.Text = "Total Duration :";
            // 
            // btnSelectAudioFile
            // 
            this.btnSelectAudioFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnSelectAudioFile.ForeColor = System.Drawing.Color.Black;
            this.btnSelectAudioFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectAudioFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSelectAudioFile.Location = new System.Drawing.Point(576, 180);
            this.btnSelectAudioFile.Name = "btnSelectAudioFile";
            this.btnSelectAudioFile.Size = new System.Drawing.Size(135, 29);
            this.btnSelectAudioFile.TabIndex = 3;
            this.btnSelectAudioFile.Text = "Browse";
            this.btnSelectAudioFile.UseVisualStyleBackColor = true;
            this.btnSelectAudioFile.Click += new System.EventHandler(this.btnSelectAudioFile_Click);
            // 
            // txtAudioFilepath
            // 
            this.txtAudioFilepath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.txtAudioFilepath.Location = new System.Drawing.Point(178, 183);
            this.txtAudioFilepath.Name = "txtAudioFilepath";
            this.txtAudioFilepath.Size = new System.Drawing.Size(392, 22);
            this.txtAudioFilepath.TabIndex = 2;
            // 
            // lblFilename
            // 
            this.lblFilename.AutoSize = true;
            this.lblFilename.BackColor = System.Drawing.Color.Transparent;
            this.lblFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblFilename.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblFilename.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblFilename.Location = new System.Drawing.Point(12, 186);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(148, 16);
            this.lblFilename.TabIndex = 67;
            this.lblFilename.Text = "Audio File :";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRecord,
            this.tsbPause,
            this.tsbPreview});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(934, 62);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbRecord
            // 
            this.tsbRecord.AutoSize = false;
            this.tsbRecord.Image = ImageResources.nav_plain_blue;
            this.tsbRecord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRecord.Name = "tsbRecord";
            this.tsbRecord.Size = new System.Drawing.Size(80, 59);
            this.tsbRecord.Tag = "FromStop";
            this.tsbRecord.Text = "Record";
            this.tsbRecord.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsbRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbRecord.Click += new System.EventHandler(this.tsbRecord_Click);
            // 
            // tsbPause
            // 
            this.tsbPause.AutoSize = false;
            this.tsbPause.Enabled = false;
            this.tsbPause.Image = ImageResources.media_stop;
            this.tsbPause.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPause.Name = "tsbPause";
            this.tsbPause.Size = new System.Drawing.Size(80, 59);
            this.tsbPause.Tag = "FromStop";
            this.tsbPause.Text = "Stop";
            this.tsbPause.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsbPause.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbPause.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // tsbPreview
            // 
            this.tsbPreview.AutoSize = false;
            this.tsbPreview.Enabled = false;
            this.tsbPreview.Image = ImageResources.media_play;
            this.tsbPreview.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPreview.Name = "tsbPreview";
            this.tsbPreview.Size = new System.Drawing.Size(80, 59);
            this.tsbPreview.Text = "Play";
            this.tsbPreview.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsbPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbPreview.Click += new System.EventHandler(this.tsbPlay_Click);
            // 
            // lblElapsed
            // 
            this.lblElapsed.AutoSize = true;
            this.lblElapsed.BackColor = System.Drawing.Color.Transparent;
            this.lblElapsed.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.lblElapsed.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblElapsed.Location = new System.Drawing.Point(297, 72);
            this.lblElapsed.Name = "lblElapsed";
            this.lblElapsed.Size = new System.Drawing.Size(91, 25);
            this.lblElapsed.TabIndex = 0;
            this.lblElapsed.Text = "00:00.0";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnOk.Image = ImageResources.check;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOk.Location = new System.Drawing.Point(290, 437);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(135, 29);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.Image = ImageResources.exit;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(435, 437);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(135, 29);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pbImages
            // 
            this.pbImages.BackColor = System.Drawing.Color.LightGray;
            this.pbImages.Location = new System.Drawing.Point(12, 276);
            this.pbImages.Name = "pbImages";
            this.pbImages.Size = new System.Drawing.Size(910, 152);
            this.pbImages.TabIndex = 93;
            this.pbImages.TabStop = false;
            this.pbImages.Paint += new System.Windows.Forms.PaintEventHandler(this.pbImages_Paint);
            // 
            // chkStopRecordingWhenTimeLimit
            // 
            this.chkStopRecordingWhenTimeLimit.AutoSize = true;
            this.chkStopRecordingWhenTimeLimit.BackColor = System.Drawing.Color.Transparent;
            this.chkStopRecordingWhenTimeLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.chkStopRecordingWhenTimeLimit.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkStopRecordingWhenTimeLimit.Location = new System.Drawing.Point(18, 220);
            this.chkStopRecordingWhenTimeLimit.Name = "chkStopRecordingWhenTimeLimit";
            this.chkStopRecordingWhenTimeLimit.Size = new System.Drawing.Size(363, 20);
            this.chkStopRecordingWhenTimeLimit.TabIndex = 4;
            this.chkStopRecordingWhenTimeLimit.Text = "Stop recording when the slideshow duration is reached";
            this.chkStopRecordingWhenTimeLimit.UseVisualStyleBackColor = false;
            // 
            // chkRecordintAddAsFirstItem
            // 
            this.chkRecordintAddAsFirstItem.AutoSize = true;
            this.chkRecordintAddAsFirstItem.BackColor = System.Drawing.Color.Transparent;
            this.chkRecordintAddAsFirstItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.chkRecordintAddAsFirstItem.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkRecordintAddAsFirstItem.Location = new System.Drawing.Point(18, 247);
            this.chkRecordintAddAsFirstItem.Name = "chkRecordintAddAsFirstItem";
            this.chkRecordintAddAsFirstItem.Size = new System.Drawing.Size(287, 20);
            this.chkRecordintAddAsFirstItem.TabIndex = 5;
            this.chkRecordintAddAsFirstItem.Text = "Add recording as audio of the first item";
            this.chkRecordintAddAsFirstItem.UseVisualStyleBackColor = false;
            this.chkRecordintAddAsFirstItem.CheckedChanged += new System.EventHandler(this.chkRecordintAddAsFirstItem_CheckedChanged);
            // 
            // chkAddAudioToAllSelectedItems
            // 
            this.chkAddAudioToAllSelectedItems.AutoSize = true;
            this.chkAddAudioToAllSelectedItems.BackColor = System.Drawing.Color.Transparent;
            this.chkAddAudioToAllSelectedItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.chkAddAudioToAllSelectedItems.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkAddAudioToAllSelectedItems.Location = new System.Drawing.Point(408, 247);
            this.chkAddAudioToAllSelectedItems.Name = "chkAddAudioToAllSelectedItems";
            this.chkAddAudioToAllSelectedItems.Size = new System.Drawing.Size(380, 20);
            this.chkAddAudioToAllSelectedItems.TabIndex = 6;
            this.chkAddAudioToAllSelectedItems.Text = "Add recording as audio of the selected item";
            this.chkAddAudioToAllSelectedItems.UseVisualStyleBackColor = false;
            this.chkAddAudioToAllSelectedItems.CheckedChanged += new System.EventHandler(this.chkAddAudioToAllSelectedItems_CheckedChanged);
            // 
            // frmNarrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(934, 469);
            this.Controls.Add(this.chkAddAudioToAllSelectedItems);
            this.Controls.Add(this.chkRecordintAddAsFirstItem);
            this.Controls.Add(this.chkStopRecordingWhenTimeLimit);
            this.Controls.Add(this.pbImages);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmbMicrophone);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblSumSeconds);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSelectAudioFile);
            this.Controls.Add(this.txtAudioFilepath);
            this.Controls.Add(this.lblFilename);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.lblElapsed);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmNarrate";
            this.Text = "Record Narration";
            this.Load += new System.EventHandler(this.frmNarrate_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
