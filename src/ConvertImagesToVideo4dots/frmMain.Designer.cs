using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public partial class frmMain : CustomForm
    {
        /// <summary>
        /// Disposes the window's components, the timers among them, with the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resource keys match each control's Name string, not its field name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.statusLabel = new System.Windows.Forms.Label();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarPlayButton = new System.Windows.Forms.ToolStripButton();
            this.toolbarSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdbImportList = new System.Windows.Forms.ToolStripSplitButton();
            this.tsdbAddFolder = new System.Windows.Forms.ToolStripSplitButton();
            this.toolbarSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarClearButton = new System.Windows.Forms.ToolStripButton();
            this.toolbarRemoveButton = new System.Windows.Forms.ToolStripButton();
            this.toolbarSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdbAddFile = new System.Windows.Forms.ToolStripSplitButton();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolbarMoveUpButton = new System.Windows.Forms.ToolStripButton();
            this.toolbarMoveDownButton = new System.Windows.Forms.ToolStripButton();
            this.toolbarNarrateButton = new System.Windows.Forms.ToolStripButton();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.editMenuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuContents = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.exploreOnFinishMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageMenuCrop = new System.Windows.Forms.ToolStripMenuItem();
            this.imageMenuProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuReset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenuLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenuReset = new System.Windows.Forms.ToolStripMenuItem();
            this.videoMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.videoMenuCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.videoMenuPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.videoMenuCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.videoMenuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.videoMenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.imageMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.imageMenuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.imageMenuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.imageMenuMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.imageMenuMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.imageMenuDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.imageMenuRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.imageMenuFlip = new System.Windows.Forms.ToolStripMenuItem();
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.videoTab = new System.Windows.Forms.TabPage();
            this.fplVideoImages = new System.Windows.Forms.FlowLayoutPanel();
            this.optionsTab = new System.Windows.Forms.TabPage();
            this.pathLabel = new System.Windows.Forms.Label();
            this.pathTextBox = new System.Windows.Forms.TextBox();
            this.errorLabel = new System.Windows.Forms.Label();
            this.backgroundMusicGroup = new System.Windows.Forms.GroupBox();
            this.musicVolumeCombo = new System.Windows.Forms.ComboBox();
            this.audioLabel = new System.Windows.Forms.Label();
            this.chkExtendVideoAudio = new System.Windows.Forms.CheckBox();
            this.nudEffectDuration = new System.Windows.Forms.NumericUpDown();
            this.extendAudioLabel = new System.Windows.Forms.Label();
            this.effectLabel = new System.Windows.Forms.Label();
            this.chkRotateEXIF = new System.Windows.Forms.CheckBox();
            this.cmbImageAlign = new System.Windows.Forms.ComboBox();
            this.imageAlignLabel = new System.Windows.Forms.Label();
            this.cmbSizeMode = new System.Windows.Forms.ComboBox();
            this.sizeModeLabel = new System.Windows.Forms.Label();
            this.applyToAllSlidesButton = new System.Windows.Forms.Button();
            this.rotateLabel = new System.Windows.Forms.Label();
            this.chkLookBackgroundMusic = new System.Windows.Forms.CheckBox();
            this.backgroundMusicLabel = new System.Windows.Forms.Label();
            this.cmbBackgroundMusic = new System.Windows.Forms.ComboBox();
            this.browseMusicButton = new System.Windows.Forms.Button();
            this.stayDurationLabel = new System.Windows.Forms.Label();
            this.nudStayDuration = new System.Windows.Forms.NumericUpDown();
            this.cmbImageTransition = new System.Windows.Forms.ComboBox();
            this.transitionLabel = new System.Windows.Forms.Label();
            this.outputDirLabel = new System.Windows.Forms.Label();
            this.outputGroup = new System.Windows.Forms.GroupBox();
            this.chkOverwrite = new System.Windows.Forms.CheckBox();
            this.cmbOutputDir = new System.Windows.Forms.ComboBox();
            this.browseOutputButton = new System.Windows.Forms.Button();
            this.createVideoButton = new System.Windows.Forms.Button();
            this.contextMenu.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.mainTabs.SuspendLayout();
            this.videoTab.SuspendLayout();
            this.optionsTab.SuspendLayout();
            this.backgroundMusicGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEffectDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStayDuration)).BeginInit();
            this.outputGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 40000;
            this.timer2.Tick += new System.EventHandler(this.tmrFirstRun_Tick);
            // 
            // timer3
            // 
            this.timer3.Enabled = true;
            this.timer3.Interval = 30000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "label1");
            this.statusLabel.ForeColor = System.Drawing.Color.DimGray;
            this.statusLabel.Name = "label1";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuImport,
            this.contextMenuAddFolder,
            this.contextMenuAddFile});
            this.contextMenu.Name = "cmsGridView";
            resources.ApplyResources(this.contextMenu, "cmsGridView");
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGridView_Opening);
            // 
            // contextMenuImport
            // 
            this.contextMenuImport.Image = global::Licensing.ImageResources.flash;
            this.contextMenuImport.Name = "tsmiOpen";
            resources.ApplyResources(this.contextMenuImport, "tsmiOpen");
            this.contextMenuImport.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // contextMenuAddFolder
            // 
            this.contextMenuAddFolder.Image = global::Licensing.ImageResources.folder;
            this.contextMenuAddFolder.Name = "tsmiOpenFolder";
            resources.ApplyResources(this.contextMenuAddFolder, "tsmiOpenFolder");
            this.contextMenuAddFolder.Click += new System.EventHandler(this.tsmiOpenFolder_Click);
            // 
            // contextMenuAddFile
            // 
            this.contextMenuAddFile.Image = global::Licensing.ImageResources.copy;
            this.contextMenuAddFile.Name = "tsmiOpenInX4DNC";
            resources.ApplyResources(this.contextMenuAddFile, "tsmiOpenInX4DNC");
            this.contextMenuAddFile.Click += new System.EventHandler(this.tsmiOpenInX4DNC_Click);
            // 
            // contextMenuRemove
            // 
            this.contextMenuRemove.Name = global::Licensing.StringTable.Get(50851);
            resources.ApplyResources(this.contextMenuRemove, global::Licensing.StringTable.Get(50851));
            this.contextMenuRemove.Click += new System.EventHandler(this.ShowAboutClicked);
            // 
            // contextMenuClear
            // 
            this.contextMenuClear.Image = global::Licensing.ImageResources.earth;
            this.contextMenuClear.Name = global::Licensing.StringTable.Get(50896);
            resources.ApplyResources(this.contextMenuClear, global::Licensing.StringTable.Get(50896));
            this.contextMenuClear.Click += new System.EventHandler(this.OpenDonationPageClicked);
            // 
            // contextMenuSelectAll
            // 
            this.contextMenuSelectAll.Image = global::Licensing.ImageResources.twitter_24;
            this.contextMenuSelectAll.Name = global::Licensing.StringTable.Get(50981);
            resources.ApplyResources(this.contextMenuSelectAll, global::Licensing.StringTable.Get(50981));
            this.contextMenuSelectAll.Click += new System.EventHandler(this.OpenWebsiteClicked);
            // 
            // contextSeparator
            // 
            this.contextSeparator.Name = global::Licensing.StringTable.Get(43394);
            resources.ApplyResources(this.contextSeparator, global::Licensing.StringTable.Get(43394));
            // 
            // contextMenuProperties
            // 
            this.contextMenuProperties.Name = global::Licensing.StringTable.Get(51050);
            resources.ApplyResources(this.contextMenuProperties, global::Licensing.StringTable.Get(51050));
            this.contextMenuProperties.Click += new System.EventHandler(this.CheckForUpdatesClicked);
            // 
            // toolbarPlayButton
            // 
            resources.ApplyResources(this.toolbarPlayButton, "tsbProcess");
            this.toolbarPlayButton.ForeColor = System.Drawing.Color.DarkBlue;
            this.toolbarPlayButton.Image = global::Licensing.ImageResources.flash1;
            this.toolbarPlayButton.Name = "tsbProcess";
            this.toolbarPlayButton.Click += new System.EventHandler(this.StartConversionClicked);
            // 
            // toolbarSeparator1
            // 
            this.toolbarSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolbarSeparator1, "toolStripSeparator1");
            // 
            // tsdbImportList
            // 
            resources.ApplyResources(this.tsdbImportList, "tsdbImportList");
            this.tsdbImportList.Image = global::Licensing.ImageResources.import1;
            this.tsdbImportList.Name = "tsdbImportList";
            this.tsdbImportList.ButtonClick += new System.EventHandler(this.OnImportListClick);
            this.tsdbImportList.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsdbImportListFile_DropDownItemClicked);
            // 
            // tsdbAddFolder
            // 
            resources.ApplyResources(this.tsdbAddFolder, "tsdbAddFolder");
            this.tsdbAddFolder.Image = global::Licensing.ImageResources.folder_add;
            this.tsdbAddFolder.Name = "tsdbAddFolder";
            this.tsdbAddFolder.ButtonClick += new System.EventHandler(this.OnAddFolderClick);
            this.tsdbAddFolder.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnToolbarAddFolderClick);
            // 
            // toolbarSeparator2
            // 
            this.toolbarSeparator2.Name = "tsList";
            resources.ApplyResources(this.toolbarSeparator2, "tsList");
            // 
            // toolbarClearButton
            // 
            resources.ApplyResources(this.toolbarClearButton, "tsbSaveList");
            this.toolbarClearButton.Image = global::Licensing.ImageResources.brush2;
            this.toolbarClearButton.Name = "tsbSaveList";
            this.toolbarClearButton.Click += new System.EventHandler(this.OnClearAllClick);
            // 
            // toolbarRemoveButton
            // 
            resources.ApplyResources(this.toolbarRemoveButton, "tsbOpenFile");
            this.toolbarRemoveButton.Image = global::Licensing.ImageResources.delete1;
            this.toolbarRemoveButton.Name = "tsbOpenFile";
            this.toolbarRemoveButton.Click += new System.EventHandler(this.OnRemoveSelectedClick);
            // 
            // toolbarSeparator3
            // 
            this.toolbarSeparator3.Name = "tsFile";
            resources.ApplyResources(this.toolbarSeparator3, "tsFile");
            // 
            // tsdbAddFile
            // 
            resources.ApplyResources(this.tsdbAddFile, "tsdbAddFile");
            this.tsdbAddFile.Image = global::Licensing.ImageResources.add1;
            this.tsdbAddFile.Name = "tsdbAddFile";
            this.tsdbAddFile.ButtonClick += new System.EventHandler(this.OnAddFilesClick);
            this.tsdbAddFile.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnToolbarAddFileClick);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ConvertWorkerDoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ConvertWorkerProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "Select Audio or Video";
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "tsMain");
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsdbAddFile,
            this.toolbarRemoveButton,
            this.toolbarClearButton,
            this.toolbarSeparator2,
            this.tsdbAddFolder,
            this.tsdbImportList,
            this.toolbarSeparator1,
            this.toolbarMoveUpButton,
            this.toolbarMoveDownButton,
            this.toolbarSeparator3,
            this.toolbarNarrateButton,
            this.toolbarPlayButton});
            this.toolStrip.Name = "tsMain";
            // 
            // toolbarMoveUpButton
            // 
            resources.ApplyResources(this.toolbarMoveUpButton, "tsbMoveUp");
            this.toolbarMoveUpButton.Image = global::Licensing.ImageResources.arrow_up_green1;
            this.toolbarMoveUpButton.Name = "tsbMoveUp";
            this.toolbarMoveUpButton.Click += new System.EventHandler(this.tsbMoveUp_Click);
            // 
            // toolbarMoveDownButton
            // 
            resources.ApplyResources(this.toolbarMoveDownButton, "tsbMoveDown");
            this.toolbarMoveDownButton.Image = global::Licensing.ImageResources.arrow_down_green1;
            this.toolbarMoveDownButton.Name = "tsbMoveDown";
            this.toolbarMoveDownButton.Click += new System.EventHandler(this.tsbMoveDown_Click);
            // 
            // toolbarNarrateButton
            // 
            resources.ApplyResources(this.toolbarNarrateButton, "tsbCheckForUpdates");
            this.toolbarNarrateButton.Image = global::Licensing.ImageResources.nav_plain_blue;
            this.toolbarNarrateButton.Name = "tsbCheckForUpdates";
            this.toolbarNarrateButton.Click += new System.EventHandler(this.OnNarrateClick);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.editMenuRedo,
            this.toolsMenuClear,
            this.viewMenuZoomOut,
            this.optionsMenu,
            this.optionsMenuSave,
            this.videoMenu,
            this.imageMenu,
            this.imageMenuMoveUp});
            resources.ApplyResources(this.menuStrip, "mnuMain");
            this.menuStrip.Name = "mnuMain";
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuOpen,
            this.fileMenuSave,
            this.fileMenuExit,
            this.fileMenuSeparator,
            this.editMenuUndo});
            this.fileMenu.Name = "tsmiMainApplication";
            resources.ApplyResources(this.fileMenu, "tsmiMainApplication");
            // 
            // fileMenuOpen
            // 
            this.fileMenuOpen.Image = global::Licensing.ImageResources.add;
            this.fileMenuOpen.Name = global::Licensing.StringTable.Get(51544);
            resources.ApplyResources(this.fileMenuOpen, global::Licensing.StringTable.Get(51544));
            this.fileMenuOpen.Click += new System.EventHandler(this.OnAddFilesClick);
            // 
            // fileMenuSave
            // 
            this.fileMenuSave.Image = global::Licensing.ImageResources.folder_add;
            this.fileMenuSave.Name = global::Licensing.StringTable.Get(51595);
            resources.ApplyResources(this.fileMenuSave, global::Licensing.StringTable.Get(51595));
            this.fileMenuSave.Click += new System.EventHandler(this.OnAddFolderClick);
            // 
            // fileMenuExit
            // 
            this.fileMenuExit.Image = global::Licensing.ImageResources.import1;
            this.fileMenuExit.Name = global::Licensing.StringTable.Get(51650);
            resources.ApplyResources(this.fileMenuExit, global::Licensing.StringTable.Get(51650));
            this.fileMenuExit.Click += new System.EventHandler(this.OnImportListClick);
            // 
            // fileMenuSeparator
            // 
            this.fileMenuSeparator.Name = "tsmiMainSeparator";
            resources.ApplyResources(this.fileMenuSeparator, "tsmiMainSeparator");
            // 
            // editMenuUndo
            // 
            this.editMenuUndo.Image = global::Licensing.ImageResources.exit1;
            this.editMenuUndo.Name = "tsmiExitProgram";
            resources.ApplyResources(this.editMenuUndo, "tsmiExitProgram");
            this.editMenuUndo.Click += new System.EventHandler(this.ExitClicked);
            // 
            // editMenuRedo
            // 
            this.editMenuRedo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpMenu,
            this.helpMenuAbout,
            this.helpMenuContents,
            this.toolsMenu,
            this.toolsMenuOptions});
            this.editMenuRedo.Name = global::Licensing.StringTable.Get(42244);
            resources.ApplyResources(this.editMenuRedo, global::Licensing.StringTable.Get(42244));
            // 
            // helpMenu
            // 
            this.helpMenu.Image = global::Licensing.ImageResources.delete;
            this.helpMenu.Name = global::Licensing.StringTable.Get(51785);
            resources.ApplyResources(this.helpMenu, global::Licensing.StringTable.Get(51785));
            this.helpMenu.Click += new System.EventHandler(this.OnRemoveSelectedClick);
            // 
            // helpMenuAbout
            // 
            this.helpMenuAbout.Image = global::Licensing.ImageResources.brush2;
            this.helpMenuAbout.Name = global::Licensing.StringTable.Get(51832);
            resources.ApplyResources(this.helpMenuAbout, global::Licensing.StringTable.Get(51832));
            this.helpMenuAbout.Click += new System.EventHandler(this.OnClearAllClick);
            // 
            // helpMenuContents
            // 
            this.helpMenuContents.Name = global::Licensing.StringTable.Get(51877);
            resources.ApplyResources(this.helpMenuContents, global::Licensing.StringTable.Get(51877));
            this.helpMenuContents.Click += new System.EventHandler(this.SelectAllClicked);
            // 
            // toolsMenu
            // 
            this.toolsMenu.Name = global::Licensing.StringTable.Get(51930);
            resources.ApplyResources(this.toolsMenu, global::Licensing.StringTable.Get(51930));
            this.toolsMenu.Click += new System.EventHandler(this.DeselectAllClicked);
            // 
            // toolsMenuOptions
            // 
            this.toolsMenuOptions.Name = global::Licensing.StringTable.Get(51985);
            resources.ApplyResources(this.toolsMenuOptions, global::Licensing.StringTable.Get(51985));
            this.toolsMenuOptions.Click += new System.EventHandler(this.InvertSelectionClicked);
            // 
            // toolsMenuClear
            // 
            this.toolsMenuClear.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewMenu,
            this.exploreOnFinishMenuItem,
            this.imageMenuCrop,
            this.imageMenuProperties,
            this.preferencesMenuItem});
            this.toolsMenuClear.Name = global::Licensing.StringTable.Get(52050);
            resources.ApplyResources(this.toolsMenuClear, global::Licensing.StringTable.Get(52050));
            // 
            // viewMenu
            // 
            this.viewMenu.Name = global::Licensing.StringTable.Get(52099);
            resources.ApplyResources(this.viewMenu, global::Licensing.StringTable.Get(52099));
            // 
            // exploreOnFinishMenuItem
            // 
            this.exploreOnFinishMenuItem.CheckOnClick = true;
            this.exploreOnFinishMenuItem.Name = "tsmiMaximizeWindow";
            resources.ApplyResources(this.exploreOnFinishMenuItem, "tsmiMaximizeWindow");
            // 
            // imageMenuCrop
            // 
            this.imageMenuCrop.Name = global::Licensing.StringTable.Get(52259);
            resources.ApplyResources(this.imageMenuCrop, global::Licensing.StringTable.Get(52259));
            this.imageMenuCrop.Click += new System.EventHandler(this.OnImageMenuCropClick);
            // 
            // imageMenuProperties
            // 
            this.imageMenuProperties.Name = global::Licensing.StringTable.Get(52322);
            resources.ApplyResources(this.imageMenuProperties, global::Licensing.StringTable.Get(52322));
            this.imageMenuProperties.Click += new System.EventHandler(this.OnLanguageClick);
            // 
            // preferencesMenuItem
            // 
            this.preferencesMenuItem.Image = global::Licensing.ImageResources.preferences;
            this.preferencesMenuItem.Name = global::Licensing.StringTable.Get(52385);
            resources.ApplyResources(this.preferencesMenuItem, global::Licensing.StringTable.Get(52385));
            this.preferencesMenuItem.Click += new System.EventHandler(this.OnPreferencesClick);
            // 
            // viewMenuZoomOut
            // 
            this.viewMenuZoomOut.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewMenuReset,
            this.toolsMenuPreferences});
            this.viewMenuZoomOut.Name = global::Licensing.StringTable.Get(52444);
            resources.ApplyResources(this.viewMenuZoomOut, global::Licensing.StringTable.Get(52444));
            // 
            // viewMenuReset
            // 
            this.viewMenuReset.Image = global::Licensing.ImageResources.flash;
            this.viewMenuReset.Name = global::Licensing.StringTable.Get(52489);
            resources.ApplyResources(this.viewMenuReset, global::Licensing.StringTable.Get(52489));
            this.viewMenuReset.Click += new System.EventHandler(this.StartConversionClicked);
            // 
            // toolsMenuPreferences
            // 
            this.toolsMenuPreferences.Image = global::Licensing.ImageResources.nav_plain_blue;
            this.toolsMenuPreferences.Name = global::Licensing.StringTable.Get(52550);
            resources.ApplyResources(this.toolsMenuPreferences, global::Licensing.StringTable.Get(52550));
            this.toolsMenuPreferences.Click += new System.EventHandler(this.OnNarrateClick);
            // 
            // optionsMenu
            // 
            this.optionsMenu.Name = global::Licensing.StringTable.Get(52599);
            resources.ApplyResources(this.optionsMenu, global::Licensing.StringTable.Get(52599));
            // 
            // optionsMenuSave
            // 
            this.optionsMenuSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsMenuLoad,
            this.optionsMenuReset});
            this.optionsMenuSave.Name = global::Licensing.StringTable.Get(52650);
            resources.ApplyResources(this.optionsMenuSave, global::Licensing.StringTable.Get(52650));
            // 
            // optionsMenuLoad
            // 
            this.optionsMenuLoad.Name = global::Licensing.StringTable.Get(52701);
            resources.ApplyResources(this.optionsMenuLoad, global::Licensing.StringTable.Get(52701));
            // 
            // optionsMenuReset
            // 
            this.optionsMenuReset.Name = global::Licensing.StringTable.Get(52756);
            resources.ApplyResources(this.optionsMenuReset, global::Licensing.StringTable.Get(52756));
            // 
            // videoMenu
            // 
            this.videoMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.videoMenuCreate,
            this.videoMenuPreview,
            this.videoMenuCancel,
            this.videoMenuSettings,
            this.videoMenuHelp});
            this.videoMenu.Name = global::Licensing.StringTable.Get(52811);
            resources.ApplyResources(this.videoMenu, global::Licensing.StringTable.Get(52811));
            // 
            // videoMenuCreate
            // 
            this.videoMenuCreate.Image = global::Licensing.ImageResources.facebook_24;
            this.videoMenuCreate.Name = global::Licensing.StringTable.Get(52856);
            resources.ApplyResources(this.videoMenuCreate, global::Licensing.StringTable.Get(52856));
            this.videoMenuCreate.Click += new System.EventHandler(this.ShareOnFacebookClicked);
            // 
            // videoMenuPreview
            // 
            this.videoMenuPreview.Image = global::Licensing.ImageResources.twitter_24;
            this.videoMenuPreview.Name = global::Licensing.StringTable.Get(52893);
            resources.ApplyResources(this.videoMenuPreview, global::Licensing.StringTable.Get(52893));
            this.videoMenuPreview.Click += new System.EventHandler(this.ShareOnTwitterClicked);
            // 
            // videoMenuCancel
            // 
            this.videoMenuCancel.Image = global::Licensing.ImageResources.googleplus_24;
            this.videoMenuCancel.Name = global::Licensing.StringTable.Get(52930);
            resources.ApplyResources(this.videoMenuCancel, global::Licensing.StringTable.Get(52930));
            this.videoMenuCancel.Click += new System.EventHandler(this.ShareOnGooglePlusClicked);
            // 
            // videoMenuSettings
            // 
            this.videoMenuSettings.Image = global::Licensing.ImageResources.linkedin_24;
            this.videoMenuSettings.Name = global::Licensing.StringTable.Get(52967);
            resources.ApplyResources(this.videoMenuSettings, global::Licensing.StringTable.Get(52967));
            this.videoMenuSettings.Click += new System.EventHandler(this.ShareOnLinkedInClicked);
            // 
            // videoMenuHelp
            // 
            this.videoMenuHelp.Image = global::Licensing.ImageResources.mail;
            this.videoMenuHelp.Name = global::Licensing.StringTable.Get(53004);
            resources.ApplyResources(this.videoMenuHelp, global::Licensing.StringTable.Get(53004));
            this.videoMenuHelp.Click += new System.EventHandler(this.ShareByEmailClicked);
            // 
            // imageMenu
            // 
            this.imageMenu.BackColor = System.Drawing.SystemColors.Control;
            this.imageMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageMenuAdd,
            this.imageMenuRemove});
            resources.ApplyResources(this.imageMenu, global::Licensing.StringTable.Get(53041));
            this.imageMenu.Name = global::Licensing.StringTable.Get(53041);
            // 
            // imageMenuAdd
            // 
            this.imageMenuAdd.BackColor = System.Drawing.Color.Gold;
            this.imageMenuAdd.Image = global::Licensing.ImageResources.cart_icon_b_24;
            this.imageMenuAdd.Name = global::Licensing.StringTable.Get(53082);
            resources.ApplyResources(this.imageMenuAdd, global::Licensing.StringTable.Get(53082));
            this.imageMenuAdd.Click += new System.EventHandler(this.BuyNowClicked);
            // 
            // imageMenuRemove
            // 
            this.imageMenuRemove.Image = global::Licensing.ImageResources.key1;
            this.imageMenuRemove.Name = global::Licensing.StringTable.Get(53145);
            resources.ApplyResources(this.imageMenuRemove, global::Licensing.StringTable.Get(53145));
            this.imageMenuRemove.Click += new System.EventHandler(this.EnterLicenseKeyClicked);
            // 
            // imageMenuMoveUp
            // 
            this.imageMenuMoveUp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageMenuMoveDown,
            this.imageMenuDuplicate,
            this.imageMenuRotate,
            this.imageMenuFlip,
            this.contextMenuProperties,
            this.contextSeparator,
            this.contextMenuSelectAll,
            this.contextMenuClear,
            this.contextMenuRemove});
            this.imageMenuMoveUp.Name = global::Licensing.StringTable.Get(53210);
            resources.ApplyResources(this.imageMenuMoveUp, global::Licensing.StringTable.Get(53210));
            // 
            // imageMenuMoveDown
            // 
            this.imageMenuMoveDown.Image = global::Licensing.ImageResources.help2;
            this.imageMenuMoveDown.Name = global::Licensing.StringTable.Get(53253);
            resources.ApplyResources(this.imageMenuMoveDown, global::Licensing.StringTable.Get(53253));
            this.imageMenuMoveDown.Click += new System.EventHandler(this.ShowHelpClicked);
            // 
            // imageMenuDuplicate
            // 
            this.imageMenuDuplicate.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.imageMenuDuplicate, global::Licensing.StringTable.Get(53306));
            this.imageMenuDuplicate.Name = global::Licensing.StringTable.Get(53306);
            this.imageMenuDuplicate.Click += new System.EventHandler(this.OpenTutorialClicked);
            // 
            // imageMenuRotate
            // 
            resources.ApplyResources(this.imageMenuRotate, global::Licensing.StringTable.Get(53367));
            this.imageMenuRotate.ForeColor = System.Drawing.Color.DarkBlue;
            this.imageMenuRotate.Name = global::Licensing.StringTable.Get(53367);
            this.imageMenuRotate.Click += new System.EventHandler(this.OpenSupportPageClicked);
            // 
            // imageMenuFlip
            // 
            this.imageMenuFlip.Name = global::Licensing.StringTable.Get(53454);
            resources.ApplyResources(this.imageMenuFlip, global::Licensing.StringTable.Get(53454));
            this.imageMenuFlip.Click += new System.EventHandler(this.OpenFeedbackClicked);
            // 
            // mainTabs
            // 
            resources.ApplyResources(this.mainTabs, "tcView");
            this.mainTabs.Controls.Add(this.videoTab);
            this.mainTabs.Controls.Add(this.optionsTab);
            this.mainTabs.Name = "tcView";
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.SelectedIndexChanged += new System.EventHandler(this.tcView_SelectedIndexChanged);
            // 
            // videoTab
            // 
            this.videoTab.Controls.Add(this.fplVideoImages);
            this.videoTab.Controls.Add(this.statusLabel);
            this.videoTab.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.videoTab, "tpImages");
            this.videoTab.Name = "tpImages";
            this.videoTab.UseVisualStyleBackColor = true;
            // 
            // fplVideoImages
            // 
            this.fplVideoImages.AllowDrop = true;
            this.fplVideoImages.ContextMenuStrip = this.contextMenu;
            resources.ApplyResources(this.fplVideoImages, "fplVideoImages");
            this.fplVideoImages.ForeColor = System.Drawing.Color.Black;
            this.fplVideoImages.Name = "fplVideoImages";
            this.fplVideoImages.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmMain_DragDrop);
            this.fplVideoImages.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmMain_DragEnter);
            this.fplVideoImages.DragOver += new System.Windows.Forms.DragEventHandler(this.frmMain_DragOver);
            // 
            // optionsTab
            // 
            this.optionsTab.Controls.Add(this.pathLabel);
            this.optionsTab.Controls.Add(this.pathTextBox);
            this.optionsTab.Controls.Add(this.errorLabel);
            this.optionsTab.Controls.Add(this.backgroundMusicGroup);
            this.optionsTab.Controls.Add(this.outputGroup);
            resources.ApplyResources(this.optionsTab, "tpVideo");
            this.optionsTab.Name = "tpVideo";
            this.optionsTab.UseVisualStyleBackColor = true;
            // 
            // pathLabel
            // 
            this.pathLabel.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.pathLabel, "label37");
            this.pathLabel.Name = "label37";
            // 
            // pathTextBox
            // 
            resources.ApplyResources(this.pathTextBox, "tbTitle");
            this.pathTextBox.Name = "tbTitle";
            // 
            // errorLabel
            // 
            resources.ApplyResources(this.errorLabel, "label38");
            this.errorLabel.BackColor = System.Drawing.Color.Transparent;
            this.errorLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.errorLabel.Name = "label38";
            // 
            // backgroundMusicGroup
            // 
            this.backgroundMusicGroup.BackColor = System.Drawing.Color.Transparent;
            this.backgroundMusicGroup.Controls.Add(this.musicVolumeCombo);
            this.backgroundMusicGroup.Controls.Add(this.audioLabel);
            this.backgroundMusicGroup.Controls.Add(this.chkExtendVideoAudio);
            this.backgroundMusicGroup.Controls.Add(this.nudEffectDuration);
            this.backgroundMusicGroup.Controls.Add(this.extendAudioLabel);
            this.backgroundMusicGroup.Controls.Add(this.effectLabel);
            this.backgroundMusicGroup.Controls.Add(this.chkRotateEXIF);
            this.backgroundMusicGroup.Controls.Add(this.cmbImageAlign);
            this.backgroundMusicGroup.Controls.Add(this.imageAlignLabel);
            this.backgroundMusicGroup.Controls.Add(this.cmbSizeMode);
            this.backgroundMusicGroup.Controls.Add(this.sizeModeLabel);
            this.backgroundMusicGroup.Controls.Add(this.applyToAllSlidesButton);
            this.backgroundMusicGroup.Controls.Add(this.rotateLabel);
            this.backgroundMusicGroup.Controls.Add(this.chkLookBackgroundMusic);
            this.backgroundMusicGroup.Controls.Add(this.backgroundMusicLabel);
            this.backgroundMusicGroup.Controls.Add(this.cmbBackgroundMusic);
            this.backgroundMusicGroup.Controls.Add(this.browseMusicButton);
            this.backgroundMusicGroup.Controls.Add(this.stayDurationLabel);
            this.backgroundMusicGroup.Controls.Add(this.nudStayDuration);
            this.backgroundMusicGroup.Controls.Add(this.cmbImageTransition);
            this.backgroundMusicGroup.Controls.Add(this.transitionLabel);
            this.backgroundMusicGroup.Controls.Add(this.outputDirLabel);
            resources.ApplyResources(this.backgroundMusicGroup, "gbChange");
            this.backgroundMusicGroup.Name = "gbChange";
            this.backgroundMusicGroup.TabStop = false;
            // 
            // musicVolumeCombo
            // 
            this.musicVolumeCombo.FormattingEnabled = true;
            resources.ApplyResources(this.musicVolumeCombo, "comboBox1");
            this.musicVolumeCombo.Name = "comboBox1";
            // 
            // audioLabel
            // 
            resources.ApplyResources(this.audioLabel, "label31");
            this.audioLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.audioLabel.Name = "label31";
            // 
            // chkExtendVideoAudio
            // 
            resources.ApplyResources(this.chkExtendVideoAudio, "chkExtendVideoAudio");
            this.chkExtendVideoAudio.BackColor = System.Drawing.Color.Transparent;
            this.chkExtendVideoAudio.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkExtendVideoAudio.Name = "chkExtendVideoAudio";
            this.chkExtendVideoAudio.UseVisualStyleBackColor = false;
            // 
            // nudEffectDuration
            // 
            this.nudEffectDuration.DecimalPlaces = 1;
            resources.ApplyResources(this.nudEffectDuration, "nudEffectDuration");
            this.nudEffectDuration.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.nudEffectDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudEffectDuration.Name = "nudEffectDuration";
            this.nudEffectDuration.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // extendAudioLabel
            // 
            resources.ApplyResources(this.extendAudioLabel, "label36");
            this.extendAudioLabel.BackColor = System.Drawing.Color.Transparent;
            this.extendAudioLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.extendAudioLabel.Name = "label36";
            // 
            // effectLabel
            // 
            resources.ApplyResources(this.effectLabel, "label34");
            this.effectLabel.BackColor = System.Drawing.Color.Transparent;
            this.effectLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.effectLabel.Name = "label34";
            // 
            // chkRotateEXIF
            // 
            resources.ApplyResources(this.chkRotateEXIF, "checkBox1");
            this.chkRotateEXIF.BackColor = System.Drawing.Color.Transparent;
            this.chkRotateEXIF.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkRotateEXIF.Name = "checkBox1";
            this.chkRotateEXIF.UseVisualStyleBackColor = false;
            this.chkRotateEXIF.CheckedChanged += new System.EventHandler(this.chkRotateEXIF_CheckedChanged);
            // 
            // cmbImageAlign
            // 
            this.cmbImageAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbImageAlign, "cbStrategyNames");
            this.cmbImageAlign.FormattingEnabled = true;
            this.cmbImageAlign.Name = "cbStrategyNames";
            // 
            // imageAlignLabel
            // 
            resources.ApplyResources(this.imageAlignLabel, "label29");
            this.imageAlignLabel.BackColor = System.Drawing.Color.Transparent;
            this.imageAlignLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.imageAlignLabel.Name = "label29";
            // 
            // cmbSizeMode
            // 
            this.cmbSizeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbSizeMode, "comboBox2");
            this.cmbSizeMode.FormattingEnabled = true;
            this.cmbSizeMode.Name = "comboBox2";
            // 
            // sizeModeLabel
            // 
            resources.ApplyResources(this.sizeModeLabel, "label28");
            this.sizeModeLabel.BackColor = System.Drawing.Color.Transparent;
            this.sizeModeLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.sizeModeLabel.Name = "label28";
            // 
            // applyToAllSlidesButton
            // 
            resources.ApplyResources(this.applyToAllSlidesButton, "button4");
            this.applyToAllSlidesButton.ForeColor = System.Drawing.Color.Black;
            this.applyToAllSlidesButton.Name = "button4";
            this.applyToAllSlidesButton.UseVisualStyleBackColor = true;
            this.applyToAllSlidesButton.Click += new System.EventHandler(this.btnApplyToAllSlides_Click);
            // 
            // rotateLabel
            // 
            resources.ApplyResources(this.rotateLabel, global::Licensing.StringTable.Get(14281));
            this.rotateLabel.BackColor = System.Drawing.Color.Transparent;
            this.rotateLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.rotateLabel.Name = global::Licensing.StringTable.Get(14281);
            // 
            // chkLookBackgroundMusic
            // 
            resources.ApplyResources(this.chkLookBackgroundMusic, "checkBox3");
            this.chkLookBackgroundMusic.BackColor = System.Drawing.Color.Transparent;
            this.chkLookBackgroundMusic.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkLookBackgroundMusic.Name = "checkBox3";
            this.chkLookBackgroundMusic.UseVisualStyleBackColor = false;
            // 
            // backgroundMusicLabel
            // 
            resources.ApplyResources(this.backgroundMusicLabel, "label35");
            this.backgroundMusicLabel.BackColor = System.Drawing.Color.Transparent;
            this.backgroundMusicLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.backgroundMusicLabel.Name = "label35";
            // 
            // cmbBackgroundMusic
            // 
            resources.ApplyResources(this.cmbBackgroundMusic, "comboBox3");
            this.cmbBackgroundMusic.FormattingEnabled = true;
            this.cmbBackgroundMusic.Name = "comboBox3";
            // 
            // browseMusicButton
            // 
            resources.ApplyResources(this.browseMusicButton, "button2");
            this.browseMusicButton.ForeColor = System.Drawing.Color.Black;
            this.browseMusicButton.Name = "button2";
            this.browseMusicButton.UseVisualStyleBackColor = true;
            this.browseMusicButton.Click += new System.EventHandler(this.btnSelectMusic_Click);
            // 
            // stayDurationLabel
            // 
            resources.ApplyResources(this.stayDurationLabel, global::Licensing.StringTable.Get(14502));
            this.stayDurationLabel.BackColor = System.Drawing.Color.Transparent;
            this.stayDurationLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.stayDurationLabel.Name = global::Licensing.StringTable.Get(14502);
            // 
            // nudStayDuration
            // 
            this.nudStayDuration.DecimalPlaces = 1;
            resources.ApplyResources(this.nudStayDuration, "nudStayDuration");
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
            this.nudStayDuration.Name = "nudStayDuration";
            this.nudStayDuration.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // cmbImageTransition
            // 
            this.cmbImageTransition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbImageTransition, "cmbImageTransition");
            this.cmbImageTransition.FormattingEnabled = true;
            this.cmbImageTransition.Name = "cmbImageTransition";
            // 
            // transitionLabel
            // 
            resources.ApplyResources(this.transitionLabel, "label32");
            this.transitionLabel.BackColor = System.Drawing.Color.Transparent;
            this.transitionLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.transitionLabel.Name = "label32";
            // 
            // outputDirLabel
            // 
            resources.ApplyResources(this.outputDirLabel, "label33");
            this.outputDirLabel.BackColor = System.Drawing.Color.Transparent;
            this.outputDirLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.outputDirLabel.Name = "label33";
            // 
            // outputGroup
            // 
            resources.ApplyResources(this.outputGroup, "gbDestination");
            this.outputGroup.BackColor = System.Drawing.Color.Transparent;
            this.outputGroup.Controls.Add(this.chkOverwrite);
            this.outputGroup.Controls.Add(this.cmbOutputDir);
            this.outputGroup.Controls.Add(this.browseOutputButton);
            this.outputGroup.Controls.Add(this.createVideoButton);
            this.outputGroup.ForeColor = System.Drawing.Color.DarkBlue;
            this.outputGroup.Name = "gbDestination";
            this.outputGroup.TabStop = false;
            // 
            // chkOverwrite
            // 
            resources.ApplyResources(this.chkOverwrite, "chkOverwrite");
            this.chkOverwrite.BackColor = System.Drawing.Color.Transparent;
            this.chkOverwrite.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkOverwrite.Name = "chkOverwrite";
            this.chkOverwrite.UseVisualStyleBackColor = false;
            // 
            // cmbOutputDir
            // 
            resources.ApplyResources(this.cmbOutputDir, "cmbOutputDir");
            this.cmbOutputDir.FormattingEnabled = true;
            this.cmbOutputDir.Name = "cmbOutputDir";
            this.cmbOutputDir.SelectedIndexChanged += new System.EventHandler(this.cmbOutputDir_SelectedIndexChanged);
            // 
            // browseOutputButton
            // 
            resources.ApplyResources(this.browseOutputButton, "btnSetDest");
            this.browseOutputButton.ForeColor = System.Drawing.Color.Black;
            this.browseOutputButton.Name = "btnSetDest";
            this.browseOutputButton.UseVisualStyleBackColor = true;
            this.browseOutputButton.Click += new System.EventHandler(this.btnOutputDir_Click);
            // 
            // createVideoButton
            // 
            resources.ApplyResources(this.createVideoButton, "btnPlay");
            this.createVideoButton.ForeColor = System.Drawing.Color.Black;
            this.createVideoButton.Name = "btnPlay";
            this.createVideoButton.UseVisualStyleBackColor = true;
            this.createVideoButton.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // frmMain
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.mainTabs);
            this.KeyPreview = true;
            this.Name = "frmMain";
            this.ShowInTaskbar = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaveSettingsOnClose);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmMain_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.frmMain_DragOver);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
            this.contextMenu.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.mainTabs.ResumeLayout(false);
            this.videoTab.ResumeLayout(false);
            this.videoTab.PerformLayout();
            this.optionsTab.ResumeLayout(false);
            this.optionsTab.PerformLayout();
            this.backgroundMusicGroup.ResumeLayout(false);
            this.backgroundMusicGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEffectDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStayDuration)).EndInit();
            this.outputGroup.ResumeLayout(false);
            this.outputGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
