/*
 * Prepares the main window as it loads. It fills the transition, alignment, size mode, volume and
 * output folder drop-downs, then copies the saved settings into the controls. It also loads the
 * recent file, folder and import list menus and sets up the help menu. The drop-downs must be
 * filled before the saved indexes are set, since a SelectedIndex beyond the items throws.
 */
using System;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    public partial class frmMain : CustomForm
    {
        /// <summary>
        /// Fills the drop-downs with the entries the code reads by index and puts the saved settings
        /// into the controls, the reverse of SaveSettingsOnClose.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // BuildVideoCommands reads the selected index as the transition; 6 is a random pick.
            for (int i = 0; i <= 16; i++)
            {
                // Values 0 to 16 give seventeen entries, so a saved ImageTransition must lie in
                // 0..16.
                cmbImageTransition.Items.Add(i == 6 ? StringDecoder.Translate("Random") : StringDecoder.Translate("Transition") + " " + i);
            }
            // In the order of the switch in ConvertWorkerDoWork.
            cmbImageAlign.Items.AddRange(new object[] { StringDecoder.Translate("Middle Center"), StringDecoder.Translate("Top Left"),
                StringDecoder.Translate("Top Center"), StringDecoder.Translate("Top Right"), StringDecoder.Translate("Middle Left"),
                StringDecoder.Translate("Middle Right"), StringDecoder.Translate("Bottom Left"), StringDecoder.Translate("Bottom Center"),
                StringDecoder.Translate("Bottom Right") });
            cmbSizeMode.Items.AddRange(new object[] { StringDecoder.Translate("Fit"), StringDecoder.Translate("Original Size"),
                StringDecoder.Translate("Stretch") });
            for (int i = 100; i > 0; i -= 10)
            {
                // This gives ten entries, 100% down to 10% in steps of 10, with no 0%.
                musicVolumeCombo.Items.Add(i + "%");
            }
            // The output folder keywords ConvertWorkerDoWork compares with.
            cmbOutputDir.Items.Add(StringDecoder.Decode(StringTable.Get(48641)));
            cmbOutputDir.Items.Add(StringDecoder.Decode(StringTable.Get(50334)));

            exploreOnFinishMenuItem.Checked = Properties.Settings.Default.ExploreDocumentOnFinish;
            // Only this index is range-checked; a saved value of 2 or more leaves the box
            // unselected. The transition, alignment and size mode indexes below are set without a
            // check.
            if (Properties.Settings.Default.OutputFolderIndex < cmbOutputDir.Items.Count)
            {
                cmbOutputDir.SelectedIndex = Properties.Settings.Default.OutputFolderIndex;
            }
            // A saved value outside the box's minimum and maximum makes this throw.
            nudStayDuration.Value = Properties.Settings.Default.StayDuration;
            cmbImageTransition.SelectedIndex = Properties.Settings.Default.ImageTransition;
            chkLookBackgroundMusic.Checked = Properties.Settings.Default.LoopBackgroundMusic;
            // The recent music list is kept as one string split at '|', and empty pieces are
            // dropped, so "a||b|" gives two entries.
            cmbBackgroundMusic.Items.AddRange(Properties.Settings.Default.LastBackgroundMusic.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
            // This is set as text rather than an index, so a saved path that is not in the list
            // still shows.
            cmbBackgroundMusic.Text = Properties.Settings.Default.BackgroundMusic;
            cmbImageAlign.SelectedIndex = Properties.Settings.Default.ImageAlign;
            cmbSizeMode.SelectedIndex = Properties.Settings.Default.SizeMode;
            chkOverwrite.Checked = Properties.Settings.Default.Overwrite;
            chkRotateEXIF.Checked = Properties.Settings.Default.RotateImageEXIF;
            nudEffectDuration.Value = Properties.Settings.Default.EffectDuration;
            chkExtendVideoAudio.Checked = Properties.Settings.Default.ExtendVideoAudio;
            // This is set as text, so a saved value that is not one of the percentages still
            // shows.
            musicVolumeCombo.Text = Properties.Settings.Default.BackgroundMusicVolume;
            pathTextBox.Text = Properties.Settings.Default.OutputFilename;

            RecentItems.LoadRecentFiles();
            RecentItems.LoadRecentFolders();
            RecentItems.LoadRecentImportLists();
            new HelpMenuManager().Initialize(optionsMenu);

            // As after adding a tile in AddFile, the status is marked for refreshing, here once
            // every control holds its value.
            AutoRefreshStatus = true;
        }
    }
}
