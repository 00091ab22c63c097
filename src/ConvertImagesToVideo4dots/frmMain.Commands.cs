/*
 * Handles the main window's commands: web links, the about box, update checks, tile selection,
 * saving settings on close and the image-to-video conversion. Conversion starts on the UI thread.
 * It copies control values into Properties.Settings, gathers per-slide overrides into
 * SlideExceptions, disables the window, shows a progress form and starts backgroundWorker. The
 * worker picks the output folder and name, renders every tile's image onto a frame-sized PNG in
 * the temp folder, runs each command built by Licensing.Constants through psFFMpeg, and reports
 * progress back. The click handler pumps messages until the worker ends, then reports the result;
 * OperationStopped and OperationPaused are flags shared by both sides.
 */
namespace ConvertImagesToVideo4dots
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Web;
    using System.Windows.Forms;
    using Licensing;

    public partial class frmMain : CustomForm
    {
        private void OpenTutorialClicked(object sender, EventArgs e)
        {
            // Process.Start with a bare address hands it to the shell, which opens it in the
            // default browser; the tutorial page is passed as the url parameter of a redirect
            // page.
            Process.Start("http://www.media-shop.example/php/file/safe-link-jump.php?url=http://www.vendor.example/images-to-video/");
        }

        private void OpenSupportPageClicked(object sender, EventArgs e)
        {
            Process.Start("http://www.media-shop.example/php/file/safe-link-jump.php?url=http://www.vendor.example/");
        }

        private void ShowAboutClicked(object sender, EventArgs e)
        {
            // Shown modally, so the main window waits until the about box is closed.
            frmAbout about = new frmAbout();
            about.ShowDialog();
        }

        private void OpenFeedbackClicked(object sender, EventArgs e)
        {
            // The application version is URL-encoded before it is appended as the appID query
            // value, so spaces or symbols in it do not break the address.
            Process.Start("http://www.vendor.example/support/contact.php?appID=" + HttpUtility.UrlEncode(AppState.Version));
        }

        private void OpenWebsiteClicked(object sender, EventArgs e)
        {
            Process.Start("http://www.media-shop.example/photo-slideshow-maker");
        }

        private void OpenDonationPageClicked(object sender, EventArgs e)
        {
            // Opens the same page as the website command.
            Process.Start("http://www.media-shop.example/photo-slideshow-maker");
        }

        private void CheckForUpdatesClicked(object sender, EventArgs e)
        {
            UpdateHelper.CheckVersion(false);
        }

        private void ExitClicked(object sender, EventArgs e)
        {
            // Any exception thrown while the application shuts down is discarded.
            try
            {
                Application.Exit();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the option controls into the user settings and saves them. Most combo boxes are
        /// stored by selected index rather than by text, so their item order must stay stable for
        /// the stored values to mean the same thing next time.
        /// </summary>
        private void SaveSettingsOnClose(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.ExploreDocumentOnFinish = exploreOnFinishMenuItem.Checked;
            Properties.Settings.Default.OutputFolderIndex = cmbOutputDir.SelectedIndex;
            Properties.Settings.Default.StayDuration = nudStayDuration.Value;
            Properties.Settings.Default.ImageTransition = cmbImageTransition.SelectedIndex;
            Properties.Settings.Default.LoopBackgroundMusic = chkLookBackgroundMusic.Checked;
            Properties.Settings.Default.BackgroundMusic = cmbBackgroundMusic.Text;
            Properties.Settings.Default.ImageAlign = cmbImageAlign.SelectedIndex;
            Properties.Settings.Default.SizeMode = cmbSizeMode.SelectedIndex;
            Properties.Settings.Default.Overwrite = chkOverwrite.Checked;

            //store the last 10 background music value
            int lastIndex = -1;
            // Looks for an item whose text equals the chosen music exactly, case included; only
            // the first match is taken.
            for (int i = 0; i < cmbBackgroundMusic.Items.Count; i++)
            {
                if (Properties.Settings.Default.BackgroundMusic == cmbBackgroundMusic.Items[i].ToString())
                {
                    lastIndex = i;
                    break;
                }
            }
            // Moving the current choice to the front keeps the list most-recent-first without
            // duplicates. Example: items a, b, c with b chosen become b, a, c and are stored as
            // "b|a|c". An empty choice is inserted as well and takes one of the slots.
            if (lastIndex != -1)
            {
                cmbBackgroundMusic.Items.RemoveAt(lastIndex);
            }
            cmbBackgroundMusic.Items.Insert(0, Properties.Settings.Default.BackgroundMusic);
            string str = "";
            // Only the first ten items are joined with "|", so older entries drop out of the
            // stored list, while the combo box itself keeps all items.
            for (int i = 0; i < cmbBackgroundMusic.Items.Count && i < 10; i++)
            {
                if (i != 0)
                {
                    str += "|";
                }
                str += cmbBackgroundMusic.Items[i].ToString();
            }
            Properties.Settings.Default.LastBackgroundMusic = str;

            Properties.Settings.Default.EffectDuration = nudEffectDuration.Value;
            Properties.Settings.Default.ExtendVideoAudio = chkExtendVideoAudio.Checked;
            Properties.Settings.Default.BackgroundMusicVolume = musicVolumeCombo.Text;
            Properties.Settings.Default.OutputFilename = pathTextBox.Text;
            // Save persists the values; without it the assignments above last only for this
            // process.
            Properties.Settings.Default.Save();
        }

        private void SelectAllClicked(object sender, EventArgs e)
        {
            // Each child of fplVideoImages is cast with as and used directly, so the loop relies
            // on every child being a ucVideoImage.
            for (int i = 0; i < this.fplVideoImages.Controls.Count; i++)
            {
                ucVideoImage vi = this.fplVideoImages.Controls[i] as ucVideoImage;
                vi.Selected = true;
            }
        }

        private void DeselectAllClicked(object sender, EventArgs e)
        {
            for (int i = 0; i < this.fplVideoImages.Controls.Count; i++)
            {
                ucVideoImage vi = this.fplVideoImages.Controls[i] as ucVideoImage;
                vi.Selected = false;
            }
        }

        private void InvertSelectionClicked(object sender, EventArgs e)
        {
            // Flips each tile on its own, so selected tiles become unselected and the rest
            // selected.
            for (int i = 0; i < this.fplVideoImages.Controls.Count; i++)
            {
                ucVideoImage vi = this.fplVideoImages.Controls[i] as ucVideoImage;
                vi.Selected = !vi.Selected;
            }
        }

        /// <summary>
        /// The heavy work runs in ConvertWorkerDoWork on backgroundWorker. This method waits for it
        /// by pumping messages, so the finally block reports the outcome only after the worker has
        /// ended.
        /// </summary>
        private void StartConversionClicked(object sender, EventArgs e)
        {
            // Both flags are cleared first so that values left from an earlier run do not stop or
            // hold the new one at once.
            this.OperationStopped = false;
            this.OperationPaused = false;
            // With no tiles the run is refused; the worker reads the first tile without checking
            // the count.
            if (this.fplVideoImages.Controls.Count == 0)
            {
                AppState.ShowInfo("There is no file to join.");
                return;
            }
            try
            {
                // The worker reads outputDir and overwriteExisting rather than the controls, so
                // they are captured here on the UI thread.
                this.outputDir = this.cmbOutputDir.Text;
                // overwriteExisting holds the Overwrite choice. When it is false, an existing output name
                // is not reused.
                this.overwriteExisting = this.chkOverwrite.Checked;
                this.FirstOutputDocument = "";

                // These settings are only set in memory here, not saved; the worker reads size
                // mode, alignment, name template and music back from Properties.Settings.Default.
                Properties.Settings.Default.StayDuration = nudStayDuration.Value;
                Properties.Settings.Default.ImageTransition = cmbImageTransition.SelectedIndex;
                Properties.Settings.Default.LoopBackgroundMusic = chkLookBackgroundMusic.Checked;
                Properties.Settings.Default.BackgroundMusic = cmbBackgroundMusic.Text;
                Properties.Settings.Default.ImageAlign = cmbImageAlign.SelectedIndex;
                Properties.Settings.Default.SizeMode = cmbSizeMode.SelectedIndex;
                Properties.Settings.Default.EffectDuration = nudEffectDuration.Value;
                Properties.Settings.Default.ExtendVideoAudio = chkExtendVideoAudio.Checked;
                Properties.Settings.Default.BackgroundMusicVolume = musicVolumeCombo.Text;
                Properties.Settings.Default.OutputFilename = pathTextBox.Text;

                frmProgress progForm = new frmProgress();
                // The bar runs from 0 to 10, matching the worker's progress values, which are the
                // share of finished commands times ten.
                progForm.progressBar1.Maximum = 10;
                progForm.progressBar1.Value = 0;
                progForm.timTime.Enabled = true;

                // Err and SlideExceptions are reset so nothing from an earlier run is reported or
                // reused.
                this.Err = "";
                this.SlideExceptions.Clear();
                // One SlideExceptionSlide collects overrides for tiles whose own duration or
                // transition box is checked. Stay-duration entries get the tile index minus one
                // (the first tile gives -1, the third 1), while transition entries get the index
                // itself.
                SlideExceptionSlide s = new SlideExceptionSlide();
                for (int i = 0; i < this.fplVideoImages.Controls.Count; i++)
                {
                    ucVideoImage vi = this.fplVideoImages.Controls[i] as ucVideoImage;
                    if (vi.chkDuration.Checked)
                    {
                        SlideExceptionStayDuration std = new SlideExceptionStayDuration();
                        std.SlideNumber = i - 1;
                        std.StayDuration = vi.nudStayDuration.Value;
                        s.StayDurationExceptions.Add(std);
                    }
                    if (vi.chkImageTransition.Checked)
                    {
                        SlideExceptionImageTransition sit = new SlideExceptionImageTransition();
                        sit.SlideNumber = i;
                        sit.ImageTransition = vi.cmbImageTransition.SelectedIndex;
                        s.ImageTransitionExceptions.Add(sit);
                    }
                }
                this.SlideExceptions.Add(s);

                // Disabling the main window blocks new commands, while the message pump below
                // keeps the progress form responsive.
                this.Enabled = false;
                progForm.Show(this);

                this.backgroundWorker.RunWorkerAsync();

                // Waits on IsBusy and calls Application.DoEvents so ProgressChanged and the
                // progress form's events keep being processed during the run.
                while (this.backgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            finally
            {
                // The progress form is closed through frmProgress.Instance, and only when that
                // instance exists and is not disposed.
                if (frmProgress.Instance != null && !frmProgress.Instance.IsDisposed)
                {
                    frmProgress.Instance.Close();
                }
                this.Enabled = true;
                // A stop takes precedence over any error text collected before it.
                if (this.OperationStopped)
                {
                    AppState.ShowInfo("The operation is stopped.");
                }
                else
                {
                    //if there is an error during join
                    if (this.Err != string.Empty)
                    {
                        // A non-empty Err shows frmMessage with the text below, passed through
                        // StringDecoder.Decode, and the collected Err details in its text box.
                        frmMessage msg = new frmMessage();
                        msg.lblMsg.Text = StringDecoder.Decode(@"There were problems during operation!
                                    For the moment you can use the software in the limitations of the free version.
                                    You just encountered one of these limitations; more exactly,
                                    you tried to use a feature that is only available in the paid version.

                                    You can purchase the paid version at:
                                    http://www.vendor.example/purchase/?appID=IC
                                ");
                        msg.txtMsg.Text = this.Err;
                        msg.ShowDialog(this);
                    }
                    else
                    {
                        AppState.ShowInfo("Operation succesfully ended.");
                    }
                }

                // The output is revealed only when the option is checked and FirstOutputDocument
                // names an existing file; it stays empty if the worker returned before encoding.
                if (this.exploreOnFinishMenuItem.Checked && File.Exists(this.FirstOutputDocument))
                {
                    OpenOutputDocument();
                }
            }
        }

        /// <summary>
        /// Starts Explorer with /e and /select, so it opens the file's folder with the file
        /// highlighted; the path is quoted so that spaces in it survive.
        /// </summary>
        private void OpenOutputDocument()
        {
            string path = FirstOutputDocument;
            string args = string.Format(@"/e, /select, ""{0}""", path);

            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = "explorer";
            info.UseShellExecute = true;
            info.Arguments = args;
            Process.Start(info);
        }

        /// <summary>
        /// Runs on the backgroundWorker thread: chooses the output path, renders one frame per
        /// tile, runs the encoding commands in order and deletes the temporary frames.
        /// </summary>
        private void ConvertWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // A stop or cancel requested before the work starts ends the worker with no output.
            if (OperationStopped || backgroundWorker.CancellationPending)
            {
                return;
            }

            // While paused the worker spins here, calling Application.DoEvents, until
            // OperationPaused is cleared.
            while (OperationPaused)
            {
                Application.DoEvents();
            }
            // The first tile's original file path is the reference for the output folder and for
            // the name tokens below.
            string firstFile = ((ucVideoImage)this.fplVideoImages.Controls[0]).InitialImageFilepath;
            string outFile = "";
            // The output folder text is matched against decoded string-table entries. The first
            // match keeps the first image's folder; the prefix match treats the rest of the text
            // as a subfolder of that folder; the next match again means that folder; any other
            // text is used as a folder path.
            if (this.outputDir.Trim() == StringDecoder.Decode(StringTable.Get(48641)))
            {
                string dir = Path.GetDirectoryName(firstFile);                
                outFile = Path.Combine(dir, Path.GetFileNameWithoutExtension(firstFile) + "-output" + Path.GetExtension(firstFile));
            }
            else
            {
                //if the output directory is a subfolder of the source folder
                if (this.outputDir.StartsWith(StringDecoder.Decode(StringTable.Get(50315)) + ":"))
                {
                    // The prefix and colon are skipped to get the subfolder. Example: with first
                    // file C:\Pics\a.jpg and the prefix, a colon and Videos, outFile becomes
                    // C:\Pics\Videos\a.jpg.
                    int index = (StringDecoder.Decode(StringTable.Get(50315)) + ":").Length;
                    string subPath = this.outputDir.Substring(index);
                    outFile = Path.Combine(Path.GetDirectoryName(firstFile) + "\\" + subPath, Path.GetFileName(firstFile));
                }
                else
                {
                    //if the output directory is the default one
                    if (this.outputDir.Trim() == StringDecoder.Decode(StringTable.Get(50334)))
                    {
                        outFile = firstFile;
                    }
                    else
                    {
                        outFile = Path.Combine(this.outputDir, Path.GetFileName(firstFile));
                    }
                }
            }

            // Only the directory of the chosen path is kept, and the file name is rebuilt from the
            // template below. Directory.CreateDirectory also creates any missing parent folders,
            // such as a new subfolder picked above.
            AppState.CurrentFolder = Path.GetDirectoryName(outFile);
            string outputBaseFolder = AppState.CurrentFolder;
            //output folder
            if (!Directory.Exists(AppState.CurrentFolder))
            {
                Directory.CreateDirectory(AppState.CurrentFolder);
            }
            //output file name
            Licensing.Constants c = new Licensing.Constants();
            // The extension comes from the output format form and is appended after the template
            // is filled.
            string ext = frmOutputFormat.GetExtension();

            // Fills the OutputFilename template. Four string-table tokens are replaced by the
            // first image's name without extension, the number of tiles, the date as a dash then
            // year.month.day, and the time as hour.minute.second. Every part except the year is
            // padded to two digits, so 9:05:07 becomes 09.05.07.
            string outputFilename = outputBaseFolder + "\\" + 
                Properties.Settings.Default.OutputFilename.Replace(StringTable.Get(50371), Path.GetFileNameWithoutExtension(firstFile)).Replace(StringTable.Get(50396), this.fplVideoImages.Controls.Count.ToString()).Replace(StringTable.Get(50411), "-" + DateTime.Now.Year + "." + DateTime.Now.Month.ToString("00") + "." + DateTime.Now.Day.ToString("00")).Replace(StringTable.Get(50443), DateTime.Now.Hour.ToString("00") + "." + DateTime.Now.Minute.ToString("00") + "." + DateTime.Now.Second.ToString("00"));

            // outputFilename already starts with the folder, so for a rooted folder Path.Combine
            // returns it unchanged.
            outFile = Path.Combine(outputBaseFolder, outputFilename + ext);
            // When the Overwrite box was unchecked and the name is taken, a counter is tried from
            // 1 upward until a free name is found. The counter is added at the end of the name, e.g.
            // "10.15.30 (2)".
            if (File.Exists(outFile) && !this.overwriteExisting)
            {
                
                int k = 1;
                while (true)
                {
                    // The template is filled again on each try and reads the clock anew, so the
                    // date and time parts can differ from the first attempt.
                    outputBaseFolder = AppState.CurrentFolder;
                    outputFilename = outputBaseFolder + "\\" +
                        Properties.Settings.Default.OutputFilename.Replace(StringTable.Get(50371), Path.GetFileNameWithoutExtension(firstFile)).Replace(StringTable.Get(50396), this.fplVideoImages.Controls.Count.ToString()).Replace(StringTable.Get(50411), "-" + DateTime.Now.Year + "." + DateTime.Now.Month.ToString("00") + "." + DateTime.Now.Day.ToString("00")).Replace(StringTable.Get(50443), DateTime.Now.Hour.ToString("00") + "." + DateTime.Now.Minute.ToString("00") + "." + DateTime.Now.Second.ToString("00")) + " (" + k.ToString() + ")";

                    outFile = Path.Combine(outputBaseFolder, outputFilename + ext);
                    if (!File.Exists(outFile))
                    {
                        break;
                    }
                    k++;
                }
            }

            // Progress value -1 carries the output path as user state; the progress handler treats
            // it as a file-name update, not a bar position.
            backgroundWorker.ReportProgress(-1, outFile);
            List<string> images = new List<string>();
			// The size text is split at its first x into width and height; for 1280x720 the frame
			// is 1280 wide and 720 high.
			string outputVideoSize = frmOutputFormat.GetVideoSize(Properties.Settings.Default.OFVideoSize);
            int parentWidth = int.Parse(outputVideoSize.Substring(0, outputVideoSize.IndexOf("x")));
            int parentHeight = int.Parse(outputVideoSize.Substring(outputVideoSize.IndexOf("x") + 1));
            decimal wParent = parentWidth;
            decimal hParent = parentHeight;

            for (int i = 0; i < this.fplVideoImages.Controls.Count; i++)
            {
                // Frames are built from ImageFilepath, while naming above used
                // InitialImageFilepath.
                string f = ((ucVideoImage)this.fplVideoImages.Controls[i]).ImageFilepath;
                
                        Bitmap b = new Bitmap(f);
                // The EXIF correction replaces the bitmap before its size is read, so fitting uses
                // the dimensions of the returned image.
                if (Properties.Settings.Default.RotateImageEXIF)
                {
                    b = ExifImageRotator.CorrectImage(b);
                }
                        int width = b.Width;
                        int height = b.Height;
                        decimal w = width;
                        decimal h = height;

                        // Fit mode keeps the aspect ratio by trying full frame width first, then
                        // full height if that is too tall. Example: a 4000x3000 image in 1280x720
                        // gives 960 high, too tall, so it becomes 960x720 at x 160, y 0.
                        decimal rel = w / h;
                        int cW = parentWidth;
                        int cH = (int)(wParent / rel);
                        if (cH > parentHeight)
                        {
                            cH = parentHeight;
                            cW = (int)(hParent * rel);
                        }
                        int x = parentWidth/2 - cW/2;
                        int y = parentHeight/2 - cH/2;

                        //if keep the original image size
                        if (Properties.Settings.Default.SizeMode == 1)
                        {
                            // Size mode 1 draws at the image's own pixel size; an image larger
                            // than the frame then gets negative offsets from the alignment and is
                            // cropped.
                            cW = width;
                            cH = height;
                        }

                        // Alignment uses whichever size is now set; any index outside 0 to 8 keeps
                        // the centred position computed above.
                        switch (Properties.Settings.Default.ImageAlign)
                        {
                            case 0://middle middle
                                x = parentWidth / 2 - cW / 2;
                                y = parentHeight / 2 - cH / 2;
                                break;
                            case 1://top left
                                x = 0;
                                y = 0;
                                break;
                            case 2://top middle
                                x = parentWidth / 2 - cW / 2;
                                y = 0;
                                break;
                            case 3://top right
                                x = parentWidth - cW;
                                y = 0;
                                break;
                            case 4://middle left
                                x = 0;
                                y = parentHeight / 2 - cH / 2;
                                break;
                            case 5://middle right
                                x = parentWidth - cW;
                                y = parentHeight / 2 - cH / 2;
                                break;
                            case 6://bottom left
                                x = 0;
                                y = parentHeight - cH;
                                break;
                            case 7://bottom middle
                                x = parentWidth / 2 - cW / 2;
                                y = parentHeight - cH;
                                break;
                            case 8://bottom right
                                x = parentWidth - cW;
                                y = parentHeight - cH;
                                break;
                        }

                //if stretch to fit
                        if (Properties.Settings.Default.SizeMode == 2)
                        {
                            // Size mode 2 stretches the image over the whole frame and ignores
                            // both aspect ratio and alignment.
                            cW = parentWidth;
                            cH = parentHeight;
                            x = 0;
                            y = 0;
                        }

                        // The frame is filled with BackgroundColor first, so any area the image
                        // does not cover shows that colour.
                        Bitmap target = new Bitmap(parentWidth, parentHeight);
                        using (Graphics gs = Graphics.FromImage(target))
                        {
                            gs.Clear(Properties.Settings.Default.BackgroundColor);
                            gs.DrawImage(b, x, y, cW, cH);
                        }

                // Each frame gets a GUID-based temp name so frame files do not clash, and it is
                // recorded in TempFiles so the cleanup below deletes it.
                string outTempBitmap = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + StringTable.Get(19709));
                target.Save(outTempBitmap, ImageFormat.Png);
                target.Dispose();
                b.Dispose();
                images.Add(outTempBitmap);
                c.TempFiles.Add(outTempBitmap);
            }

            // BuildVideoCommands turns the frame list, the format arguments and the music choice
            // into a list of argument strings, which are run one after another.
            List<string> args = c.BuildVideoCommands(firstFile, outFile, images, frmOutputFormat.GetExtension(), 
                frmOutputFormat.GetVideoArgs(), frmOutputFormat.GetAudioArgs(),
                Properties.Settings.Default.BackgroundMusic, Properties.Settings.Default.LoopBackgroundMusic);
            for (int i = 0; i < args.Count; i++)
            {
                // Stop and pause are checked only between commands; a command that is already
                // running is waited for to its end.
                if (OperationStopped)
                {
                    return;
                }
                while (OperationPaused)
                {
                    Application.DoEvents();
                }
    
                // A fresh process is created for each command. Async reading of stderr and stdout
                // starts after Start, and WaitForExit blocks this worker until the process ends.
                CreateFFMpegProcess();
                psFFMpeg.StartInfo.Arguments = args[i];
                psFFMpeg.Start();
                psFFMpeg.BeginErrorReadLine();
                psFFMpeg.BeginOutputReadLine();
                psFFMpeg.WaitForExit();
                psFFMpeg.Close();

                // Progress is the finished share of commands scaled to 0 to 10 and truncated: with
                // three commands it reports 3, 6 and 10.
                decimal part1 = i + (decimal) 1;
                decimal part2 = args.Count;
                decimal div = part1/part2*10m;
                int prog = (int) div;
                backgroundWorker.ReportProgress(prog);
            }

            // Only the first existing output is recorded, and only if nothing has been recorded in
            // this run yet.
            if (File.Exists(outFile) && this.FirstOutputDocument == string.Empty)
            {
                this.FirstOutputDocument = outFile;
            }

            // The files listed in TempFiles are deleted after encoding. A failed delete is ignored so
            // that it does not end the run.
            for (int j = 0; j < c.TempFiles.Count; j++)
            {
                try
                {
                    if (File.Exists(c.TempFiles[j]))
                    {
                        File.Delete(c.TempFiles[j]);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call and updates the progress form through
        /// frmProgress.Instance.
        /// </summary>
        private void ConvertWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == -1)
            {
                frmProgress.Instance.lblOutputFile.Text = Path.GetFileName(e.UserState.ToString());
            }
            else
            {
                // Values above the bar's Maximum are skipped, because a ProgressBar rejects a
                // Value outside its range.
                if (e.ProgressPercentage <= frmProgress.Instance.progressBar1.Maximum)
                {
                    frmProgress.Instance.progressBar1.Value = e.ProgressPercentage;
                }
                try
                {
                    // The label divides by ten: with Maximum 10, values 0 to 9 show 1/1 and 10
                    // shows 2/1. Any exception while setting it is discarded.
                    frmProgress.Instance.lblJoinNumber.Text =
                        (frmProgress.Instance.progressBar1.Value / 10 + 1).ToString() + "/" +
                        (frmProgress.Instance.progressBar1.Maximum/10).ToString();
                }
                catch
                {
                }
            }
        }
    }
}
