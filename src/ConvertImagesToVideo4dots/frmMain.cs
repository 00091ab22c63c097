/*
 * Keeps the video's image list as controls in a flow panel. Images can be added from file and
 * folder dialogs, from toolbar drop-down items or from an import list file, and can be removed or
 * cleared. Every add path empties SilentAddErr first, lets AddFile or AddFolder append problems to
 * it, and shows an error window afterwards only if it is not empty. The status label is rewritten
 * with the image count through AutoRefreshStatus. CreateFFMpegProcess sets up a hidden ffmpeg
 * process but does not start it; its standard-error lines build up LastFFMpegOutput and, when they
 * carry a given prefix, Err.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
	public partial class frmMain : CustomForm
	{
        private const int MaxImageCount = 953;

        #region Controls declarations
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.Label statusLabel;

        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private ToolStripMenuItem contextMenuImport;
        private ToolStripMenuItem contextMenuAddFolder;
        private ToolStripMenuItem contextMenuAddFile;
        private ToolStripMenuItem contextMenuRemove;
        private ToolStripMenuItem contextMenuClear;
        private ToolStripMenuItem contextMenuSelectAll;
        private ToolStripSeparator contextSeparator;
        private ToolStripMenuItem contextMenuProperties;
        private ToolStripButton toolbarPlayButton;
        private ToolStripSeparator toolbarSeparator1;
        public ToolStripSplitButton tsdbImportList;
        public ToolStripSplitButton tsdbAddFolder;
        private ToolStripSeparator toolbarSeparator2;
        private ToolStripButton toolbarClearButton;
        private ToolStripButton toolbarRemoveButton;
        private ToolStripSeparator toolbarSeparator3;
        public ToolStripSplitButton tsdbAddFile;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private OpenFileDialog openFileDialog;
        private FolderBrowserDialog folderDialog;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.MenuStrip menuStrip;
        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem fileMenuOpen;
        private ToolStripMenuItem fileMenuSave;
        private ToolStripMenuItem fileMenuExit;
        private ToolStripSeparator fileMenuSeparator;
        private ToolStripMenuItem editMenuUndo;
        private ToolStripMenuItem editMenuRedo;
        private ToolStripMenuItem helpMenu;
        private ToolStripMenuItem helpMenuAbout;
        private ToolStripMenuItem helpMenuContents;
        private ToolStripMenuItem toolsMenu;
        private ToolStripMenuItem toolsMenuOptions;
        private ToolStripMenuItem toolsMenuClear;
        private ToolStripMenuItem viewMenu;
        private ToolStripMenuItem exploreOnFinishMenuItem;
        private ToolStripMenuItem viewMenuZoomOut;
        private ToolStripMenuItem viewMenuReset;
        private ToolStripMenuItem optionsMenu;
        private ToolStripMenuItem optionsMenuSave;
        private ToolStripMenuItem optionsMenuLoad;
        private ToolStripMenuItem optionsMenuReset;
        private ToolStripMenuItem imageMenu;
        private ToolStripMenuItem imageMenuAdd;
        private ToolStripMenuItem imageMenuRemove;
        private ToolStripMenuItem imageMenuMoveUp;
        private ToolStripMenuItem imageMenuMoveDown;
        private ToolStripMenuItem imageMenuDuplicate;
        private ToolStripMenuItem imageMenuRotate;
        private ToolStripMenuItem imageMenuFlip;
        private ToolStripMenuItem imageMenuCrop;
        private ToolStripMenuItem imageMenuProperties;
        private TabControl mainTabs;
        private TabPage videoTab;
        private TabPage optionsTab;
        private ToolStripMenuItem preferencesMenuItem;
        private GroupBox backgroundMusicGroup;
        public System.Windows.Forms.CheckBox chkLookBackgroundMusic;
        private Label backgroundMusicLabel;
        public System.Windows.Forms.ComboBox cmbBackgroundMusic;
        private Button browseMusicButton;
        private Label stayDurationLabel;
        public NumericUpDown nudStayDuration;
        public System.Windows.Forms.ComboBox cmbImageTransition;
        private Label transitionLabel;
        private Label outputDirLabel;
        private GroupBox outputGroup;
        public System.Windows.Forms.CheckBox chkOverwrite;
        public System.Windows.Forms.ComboBox cmbOutputDir;
        private Button browseOutputButton;
        private Button createVideoButton;
        public FlowLayoutPanel fplVideoImages;
        private ToolStripButton toolbarMoveUpButton;
        private ToolStripButton toolbarMoveDownButton;
        private ToolStripMenuItem videoMenu;
        private ToolStripMenuItem videoMenuCreate;
        private ToolStripMenuItem videoMenuPreview;
        private ToolStripMenuItem videoMenuCancel;
        private ToolStripMenuItem videoMenuSettings;
        private ToolStripMenuItem videoMenuHelp;
        public System.Windows.Forms.ComboBox cmbImageAlign;
        private Label imageAlignLabel;
        public System.Windows.Forms.ComboBox cmbSizeMode;
        private Label sizeModeLabel;
        private Button applyToAllSlidesButton;
        private Label rotateLabel;
        public System.Windows.Forms.CheckBox chkRotateEXIF;
        public NumericUpDown nudEffectDuration;
        private Label extendAudioLabel;
        private Label effectLabel;
        public System.Windows.Forms.CheckBox chkExtendVideoAudio;
        private ComboBox musicVolumeCombo;
        private Label audioLabel;
        private ToolStripButton toolbarNarrateButton;
        private ToolStripMenuItem toolsMenuPreferences;
        private Label pathLabel;
        private TextBox pathTextBox;
        private Label errorLabel;
        #endregion

		/// <summary>
		/// Publishes the new form through the static Instance field and sets each of the five
		/// stageCounters entries to zero.
		/// </summary>
		public frmMain()
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();

			Instance=this;
			for(int i=0;i<stageCounters.Length;i++)
			{ 	
				stageCounters[i]=0;
			}
		}	
		#region Initialization
		/// <summary>
		/// Set by the constructor, so it refers to the most recently constructed form.
		/// </summary>
		public static frmMain Instance = null;

		public ImageArgs MainImageArgs=new ImageArgs();
		/// <summary>
		/// Ends any earlier ffmpeg process that is still running, pausing 300 ms before and after,
		/// then replaces psFFMpeg with a new Process that is configured but not started. The caller
		/// must call Start and then BeginErrorReadLine before OnFFmpegErrorReceived receives any
		/// lines.
		/// </summary>
		public void CreateFFMpegProcess()
		{
		   	System.Threading.Thread.Sleep(300);
		   	
			// Errors while ending the old process are swallowed so that a new process is still
			// created. HasExited throws, for example, if the old Process object was never started.
			try
			{
                if(psFFMpeg!=null)
                    if(!psFFMpeg.HasExited)
                        psFFMpeg.Kill();
			}
			catch{}
			
		   	System.Threading.Thread.Sleep(300);
		   	
			psFFMpeg=new Process();
			
			// Only the value 1 selects the 64-bit executable. Any other setting value uses
			// ffmpeg.exe, and both names are resolved by the normal process search rather than by
			// a full path.
			if(Properties.Settings.Default.FFMPEG64Bit==1)
                psFFMpeg.StartInfo.FileName="ffmpeg64.exe";
			else psFFMpeg.StartInfo.FileName="ffmpeg.exe";
			
			psFFMpeg.StartInfo.CreateNoWindow=true;
			// Redirecting the output streams requires UseShellExecute to be false, and the
			// redirection is what lets the handlers wired below receive lines.
			psFFMpeg.StartInfo.UseShellExecute=false;
			psFFMpeg.StartInfo.RedirectStandardError=true;
			psFFMpeg.StartInfo.RedirectStandardOutput=true;

            psFFMpeg.OutputDataReceived+=new DataReceivedEventHandler(OnFFmpegOutputReceived);
            psFFMpeg.ErrorDataReceived+=new DataReceivedEventHandler(OnFFmpegErrorReceived);
  
            psFFMpeg.StartInfo.WindowStyle=ProcessWindowStyle.Hidden;

		}

		public List<SlideExceptionSlide> SlideExceptions=new List<SlideExceptionSlide>();
		/// <summary>
		/// True only while ImportList runs. It is cleared in that method's finally block, even when
		/// reading fails.
		/// </summary>
		public bool SilentAdd=false;
		/// <summary>
		/// Collects newline-separated messages from an add operation. The handlers reset it before
		/// they add and show it once afterwards.
		/// </summary>
		public string SilentAddErr="";

		public bool OperationStopped=false;
		public bool OperationPaused=false;
		#endregion Initialization

		public string Err="";
        private string outputDir = "";
        private bool isCancelling = false;
        private bool overwriteExisting = false;
        public string FirstOutputDocument = "";
        /// <summary>
        /// Holds five counters, all set to zero in the constructor.
        /// </summary>
        public int[] stageCounters = new int[5];
        public Process psFFMpeg = null;
        public string LastFFMpegOutput = "";
        private int processedCount = 0;
        private bool ignoreFFmpegErrors = false;
        private string lastOutputLine = "";
        private string pendingMessage = "";
        private bool autoRefreshFlag = false;
        private bool isRendering = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Called for each line ffmpeg writes to standard error. The call happens on a background
        /// thread, and a null Data value marks the end of the stream.
        /// </summary>
        private void OnFFmpegErrorReceived(object sender, DataReceivedEventArgs e)
        {
            string line = e.Data;
            Console.WriteLine(line);
            // A null end-of-stream value leaves lastOutputLine unchanged, but it still appends an
            // empty line to LastFFMpegOutput, because concatenating null adds nothing before the
            // "\n".
            if (line != null) lastOutputLine = line;
            LastFFMpegOutput = LastFFMpegOutput + line + "\n";
            Application.DoEvents();
            // The line is lower-cased before the prefix test, so the match ignores case. Matching
            // lines are appended to Err without a separator unless ignoreFFmpegErrors is set.
            if (line != null && line.ToLower().StartsWith("[error prefix]"))
            {
                if (!ignoreFFmpegErrors) Err += line;
            }
        }

        private void OnFFmpegOutputReceived(object sender, DataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// The getter only returns the flag. Any assignment, true or false, stores the flag and
        /// rebuilds the status text from the current control count. With three images the text
        /// becomes the translated "Nr Images", a space, "3: " and the translated "Duration=".
        /// </summary>
        private bool AutoRefreshStatus
        {
            get
            {
                return autoRefreshFlag;
            }
            set
            {
                autoRefreshFlag = value;
                statusLabel.Text = StringDecoder.Translate("Nr Images")
                                + " " + fplVideoImages.Controls.Count.ToString()
                                + ": " + StringDecoder.Translate("Duration=");
            }
        }

        #region add images
        /// <summary>
        /// Adds each file picked in a multi-select dialog and records it as a recent file.
        /// Cancelling the dialog changes nothing.
        /// </summary>
        void OnAddFilesClick(object sender, EventArgs e)
        {
            openFileDialog.Filter=AppState.OpenImagesFilter;
            openFileDialog.Multiselect=true;
            openFileDialog.FileName="";
            if(openFileDialog.ShowDialog()==DialogResult.OK)
            {
                SilentAddErr="";
               	try
				{
	                this.Cursor=Cursors.WaitCursor;
	                for(int i=0;i<openFileDialog.FileNames.Length;i++)
	                {                          
	                    AddFile(openFileDialog.FileNames[i]);
	                    RecentItems.SaveRecentFile(openFileDialog.FileNames[i]);
	                }
				}                
                finally
                {
                    this.Cursor=null;
                    if(SilentAddErr!=string.Empty)
                    {
                    	frmError fe=new frmError(StringDecoder.Translate("Adding Images to video"),SilentAddErr);
                        fe.ShowDialog(this);
                        fe.Dispose();
                    }                     
                }
            }            
        }

        /// <summary>
        /// Takes the text of the clicked drop-down item as the file path, so those items are
        /// expected to hold full paths such as recent files.
        /// </summary>
        void OnToolbarAddFileClick(object sender, ToolStripItemClickedEventArgs e)
        {
	        try
			{
	            this.Cursor=System.Windows.Forms.Cursors.WaitCursor;
	            SilentAddErr="";
	            AddFile(e.ClickedItem.Text);
	            RecentItems.SaveRecentFile(e.ClickedItem.Text);
			}
	        finally
	        {
	            this.Cursor=null; 
                if(SilentAddErr!=string.Empty)
                {
                	frmError fe=new frmError(StringDecoder.Translate("Adding Images to video"),SilentAddErr);
                    fe.ShowDialog(this);
                    fe.Dispose();
                }                     	            
	        }
        }

        /// <summary>
        /// Relies on every child of the panel being a ucVideoImage, because the result of the cast
        /// is used without a null check.
        /// </summary>
        void OnRemoveSelectedClick(object sender, EventArgs e)
        {
            List<ucVideoImage> lstDelete = new List<ucVideoImage>();
            foreach (Control c in fplVideoImages.Controls)
            {
                ucVideoImage uc = c as ucVideoImage;
                if (uc.Selected) { lstDelete.Add(uc); }
            }
            // Removal happens in a second loop because removing controls while the foreach walks
            // the same Controls collection would change it during enumeration.
            for (int i = 0; i < lstDelete.Count; i++)
            {
                fplVideoImages.Controls.Remove(lstDelete[i]);
            }       
            // DoOnItemAddOrRemove runs after selected images are removed here, but not after
            // images are cleared in OnClearAllClick.
            DoOnItemAddOrRemove();
            AutoRefreshStatus=true;                            
        }

        void OnClearAllClick(object sender, EventArgs e)
        {
            DialogResult drm = AppState.ShowQuestionDialog(StringDecoder.Translate("Remove all images ?"),
                StringDecoder.Translate("Remove all images ?"));
            // Controls are cleared only on a Yes answer, but the status label is refreshed either
            // way.
            if (drm == System.Windows.Forms.DialogResult.Yes)
            {
                fplVideoImages.Controls.Clear();
            }
            AutoRefreshStatus=true;
        }

        /// <summary>
        /// Unlike the file handler, this one does not switch to the wait cursor, and it shows
        /// errors only when a folder was actually chosen.
        /// </summary>
        void OnAddFolderClick(object sender, EventArgs e)
        {
            folderDialog.SelectedPath = "";
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SilentAddErr = "";
                this.AddFolder(folderDialog.SelectedPath);
                RecentItems.SaveRecentFolder(folderDialog.SelectedPath);
                if (SilentAddErr != string.Empty)
                {
                    frmError fe = new frmError(StringDecoder.Translate("Adding Images to video"), SilentAddErr);
                    fe.ShowDialog(this);
                    fe.Dispose();
                }                
            }
        }

        void OnToolbarAddFolderClick(object sender, ToolStripItemClickedEventArgs e)
        {
            SilentAddErr = "";
            // The item text is used as the folder path and is passed with an empty text, whereas
            // the dialog path above calls the one-argument AddFolder.
            this.AddFolder(e.ClickedItem.Text, "");
            RecentItems.SaveRecentFolder(e.ClickedItem.Text);
            if (SilentAddErr != string.Empty)
            {
                frmError fe = new frmError(StringDecoder.Translate("Adding Images to video"), SilentAddErr);
                fe.ShowDialog(this);
                fe.Dispose();
            }          
        }

        /// <summary>
        /// Imports a list file: each line holds a file or folder path, optionally followed by ";" and a text.
        /// Paths may be quoted; lines starting with # are skipped.
        /// </summary>
        public void ImportList(string listfilepath)
        {

            // Relative paths in the list are resolved by temporarily moving the process's current
            // directory to the list file's folder. This saved value is put back in the finally
            // block.
            string curDir=Environment.CurrentDirectory;
            try
            {
                string strInput;
                SilentAdd = true;
                // Reads with the system default encoding, but a byte-order mark at the start of
                // the file overrides it because detection is enabled.
                using (StreamReader sstr = new StreamReader(listfilepath, System.Text.Encoding.Default, true))
                {
                    while ((strInput = sstr.ReadLine()) != null)
                    {
                        if (strInput.StartsWith("#") || strInput.Trim() == "") continue;
                        string sFile = strInput;
                        string PNGText = "";
                        try
                        {
                            // When a line starts with a quote, the path is the text up to the next
                            // matching quote. If there is no closing quote, sFile stays as the
                            // whole line.
                            if (strInput.StartsWith("\""))
                            {
                                int iq = strInput.IndexOf("\"", 1);
                                if (iq > 0)
                                {
                                    sFile = strInput.Substring(1, iq - 1);
                                }
                            }
                            else if (strInput.StartsWith("'"))
                            {
                                int iq = strInput.IndexOf("'", 1);
                                if (iq > 0)
                                {
                                    sFile = strInput.Substring(1, iq - 1);
                                }
                            }
                            // The first ";" after the path splits path from text. "C:\a
                            // b\x.jpg";"Hello" gives the path C:\a b\x.jpg and the text Hello, and
                            // pics\x.jpg;Caption gives pics\x.jpg and Caption.
                            int j = strInput.IndexOf(";", sFile == strInput ? 0 : sFile.Length + 2);
                            // A ";" at the very start of the line is not treated as a separator.
                            // For a quoted path the search begins just after the closing quote, so
                            // a ";" inside the quotes is kept in the path.
                            if (j > 0)
                            {
                                PNGText = strInput.Substring(j + 1);
                                // Only an unquoted path is cut at the separator. A quoted path was
                                // already taken from between its quotes.
                                if (!strInput.StartsWith("\"") && !strInput.StartsWith("'"))
                                {
                                    sFile = strInput.Substring(0, j);
                                }
                                // Strips one pair of matching quotes around the text, and two
                                // quotes alone give an empty text. A text made of one quote
                                // character passes this test, and then Substring is given a length
                                // of -1 and throws. The catch below records a parse error, and the
                                // line still goes on to the path lookup with the sFile it had at
                                // that point.
                                if ((PNGText.StartsWith("\"") && PNGText.EndsWith("\""))
                                    || (PNGText.StartsWith("'") && PNGText.EndsWith("'")))
                                {
                                    if (PNGText.Length == 2) PNGText = "";
                                    else
                                    {
                                        PNGText = PNGText.Substring(1, PNGText.Length - 2);
                                    }
                                }
                            }
                        }
                        catch (Exception e) { SilentAddErr += StringDecoder.Translate("ImportList Cannot parse parameters from") + ": " + strInput + ": " + e.Message + "\n"; }

                        // This is set again for every line, and GetFullPath then resolves relative
                        // entries against it. An invalid path makes GetFullPath throw into the
                        // outer catch, which stops the rest of the list from being read.
                        Environment.CurrentDirectory = Path.GetDirectoryName(listfilepath);
                        sFile = Path.GetFullPath(sFile);
         
                        // An existing file is checked first and wins over a folder of the same
                        // name. A path that is neither a file nor a folder is reported, and the
                        // import continues with the next line.
                        if (System.IO.File.Exists(sFile))
                        {
                            AddFile(sFile, PNGText);
                        }
                        else if (Directory.Exists(sFile))
                        {
                            this.AddFolder(sFile, PNGText);
                        }
                        else
                        {
                            SilentAddErr += StringDecoder.Translate("doesn't exist") + ": " + sFile + "\n";
                        }                    
                    }
                }                    
            }
            catch (Exception e)
            {
                // Catches failures to open or read the list and path errors from any line. Lines
                // after the failure are not processed, but entries already added remain.
                SilentAddErr += StringDecoder.Translate("ImportList Cannot read from") + ": " + e.Message + "\n";
            }
            finally { Environment.CurrentDirectory = curDir; SilentAdd = false; }
        }

        /// <summary>
        /// Errors from an import are shown as plain text in a message window rather than the error
        /// window the other add handlers use.
        /// </summary>
        void OnImportListClick(object sender, EventArgs e)
        {
            SilentAddErr="";
            // This replaces the image filter on the shared dialog. OnAddFilesClick sets its own
            // filter again before each use.
            openFileDialog.Filter = "Import list(*.importlist)|*.importlist";
            openFileDialog.FilterIndex = 0;
            openFileDialog.FileName = "";
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ImportList(openFileDialog.FileName);
                RecentItems.SaveRecentImportList(openFileDialog.FileName);
                if (SilentAddErr != string.Empty)
                {
                    frmMessage fm = new frmMessage();
                    fm.txtMsg.Text=SilentAddErr; 
                    fm.ShowDialog();
                    fm.Dispose();
                }
                        
            }            
                    
        }
        #endregion add images
    }
}
