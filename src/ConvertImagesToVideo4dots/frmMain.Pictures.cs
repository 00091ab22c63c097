using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ConvertImagesToVideo4dots.Properties;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    public partial class frmMain : CustomForm
    {
        #region add images
        /// <summary>
        /// Adds one picture as a tile at the end of the list. A file that does not exist or does not
        /// load as a picture is not added: it is reported in SilentAddErr and false is returned.
        /// The text an import list gives after ";" has no place on a tile and is not kept.
        /// </summary>
        public bool AddFile(string filepath, string text = "")
        {
            if (!File.Exists(filepath))
            {
                SilentAddErr += StringDecoder.Translate("doesn't exist") + ": " + filepath + "\n";
                return false;
            }

            // The tile loads the picture itself and leaves its preview empty when it can't.
            ucVideoImage vi = new ucVideoImage(filepath);
            if (vi.picSlide.Image == null)
            {
                vi.Dispose();
                SilentAddErr += StringDecoder.Translate("is not an image") + ": " + filepath + "\n";
                return false;
            }

            // A new tile numbers itself after the ones before it.
            fplVideoImages.Controls.Add(vi);
            AutoRefreshStatus = true;
            return true;
        }

        /// <summary>
        /// Adds the pictures of a folder (not of its subfolders) in name order; only files with one
        /// of the extensions of AppState.OpenImagesFilter are tried.
        /// </summary>
        public void AddFolder(string folder, string text = "")
        {
            string[] extensions = AppState.OpenImagesFilter.Split('|')[1].Split(';');
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);

            for (int i = 0; i < files.Length; i++)
            {
                for (int k = 0; k < extensions.Length; k++)
                {
                    if (files[i].EndsWith(extensions[k].TrimStart('*'), StringComparison.OrdinalIgnoreCase))
                    {
                        AddFile(files[i], text);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Numbers the tiles in their order once they were moved or removed. The Shift selection
        /// anchor is a tile position, so the next Shift click takes it anew.
        /// </summary>
        public void DoOnItemAddOrRemove()
        {
            ucVideoImage.SelectingShiftImages = false;
            for (int i = 0; i < fplVideoImages.Controls.Count; i++)
            {
                ucVideoImage vi = fplVideoImages.Controls[i] as ucVideoImage;
                vi.lblNumber.Text = Resources.PHOTO + (i + 1).ToString();
            }
        }

        private void frmMain_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void frmMain_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Dropped import lists are imported, folders and files added; the messages of the whole
        /// drop are shown once.
        /// </summary>
        private void frmMain_DragDrop(object sender, DragEventArgs e)
        {
            string[] paths = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (paths == null) return;

            SilentAddErr = "";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                for (int i = 0; i < paths.Length; i++)
                {
                    if (Path.GetExtension(paths[i]).ToLower() == ".importlist")
                    {
                        ImportList(paths[i]);
                    }
                    else if (Directory.Exists(paths[i]))
                    {
                        AddFolder(paths[i]);
                    }
                    else
                    {
                        AddFile(paths[i]);
                    }
                }
            }
            finally
            {
                this.Cursor = null;
                if (SilentAddErr != string.Empty)
                {
                    frmError fe = new frmError(StringDecoder.Translate("Adding Images to video"), SilentAddErr);
                    fe.ShowDialog(this);
                    fe.Dispose();
                }
            }
        }

        private void tsdbImportListFile_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SilentAddErr = "";
            ImportList(e.ClickedItem.Text);
            RecentItems.SaveRecentImportList(e.ClickedItem.Text);
            if (SilentAddErr != string.Empty)
            {
                frmMessage fm = new frmMessage();
                fm.txtMsg.Text = SilentAddErr;
                fm.ShowDialog();
                fm.Dispose();
            }
        }
        #endregion add images

        #region arrange images
        /// <summary>
        /// Moves each selected tile one place up, past the unselected tile before it.
        /// </summary>
        private void tsbMoveUp_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < fplVideoImages.Controls.Count; i++)
            {
                ucVideoImage vi = fplVideoImages.Controls[i] as ucVideoImage;
                ucVideoImage prev = fplVideoImages.Controls[i - 1] as ucVideoImage;
                if (vi.Selected && !prev.Selected)
                {
                    fplVideoImages.Controls.SetChildIndex(vi, i - 1);
                }
            }
            DoOnItemAddOrRemove();
        }

        /// <summary>
        /// Moves each selected tile one place down, past the unselected tile after it.
        /// </summary>
        private void tsbMoveDown_Click(object sender, EventArgs e)
        {
            for (int i = fplVideoImages.Controls.Count - 2; i >= 0; i--)
            {
                ucVideoImage vi = fplVideoImages.Controls[i] as ucVideoImage;
                ucVideoImage next = fplVideoImages.Controls[i + 1] as ucVideoImage;
                if (vi.Selected && !next.Selected)
                {
                    fplVideoImages.Controls.SetChildIndex(vi, i + 1);
                }
            }
            DoOnItemAddOrRemove();
        }

        /// <summary>
        /// Delete removes the selected tiles and Ctrl+A selects them all, unless the keys were meant
        /// for a box being typed in.
        /// </summary>
        private void frmMain_KeyUp(object sender, KeyEventArgs e)
        {
            Control focused = this.ActiveControl;
            while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
            {
                focused = ((ContainerControl)focused).ActiveControl;
            }
            if (focused is TextBoxBase || focused is UpDownBase || focused is ComboBox) return;

            if (e.KeyCode == Keys.Delete)
            {
                OnRemoveSelectedClick(sender, e);
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                SelectAllClicked(sender, e);
            }
        }

        /// <summary>
        /// The list's menu acts on the first selected tile, so it does not open without one.
        /// </summary>
        private void cmsGridView_Opening(object sender, CancelEventArgs e)
        {
            e.Cancel = FirstSelectedImage() == null;
        }

        private ucVideoImage FirstSelectedImage()
        {
            for (int i = 0; i < fplVideoImages.Controls.Count; i++)
            {
                ucVideoImage vi = fplVideoImages.Controls[i] as ucVideoImage;
                if (vi.Selected) return vi;
            }
            return null;
        }

        // The three items of the list's menu do for the selected tile what the same three items
        // (same icons, same order) of a tile's own menu do: view the photo, show it in the file
        // manager, copy its path.
        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            FirstSelectedImage()?.mnViewPhoto_Click(sender, e);
        }

        private void tsmiOpenFolder_Click(object sender, EventArgs e)
        {
            FirstSelectedImage()?.mnShowInWindowsExplorer_Click(sender, e);
        }

        private void tsmiOpenInX4DNC_Click(object sender, EventArgs e)
        {
            FirstSelectedImage()?.mnCopyPhotoPath_Click(sender, e);
        }
        #endregion arrange images

        #region video options
        /// <summary>
        /// The tiles and the video worker read the choice from the settings, which nothing else
        /// sets.
        /// </summary>
        private void chkRotateEXIF_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.RotateImageEXIF = chkRotateEXIF.Checked;
        }

        private void btnSelectMusic_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = AppState.OpenAudioFilter;
            openFileDialog.FilterIndex = 0;
            openFileDialog.Multiselect = false;
            openFileDialog.FileName = "";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                cmbBackgroundMusic.Text = openFileDialog.FileName;
            }
        }

        private void btnOutputDir_Click(object sender, EventArgs e)
        {
            folderDialog.SelectedPath = "";
            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                cmbOutputDir.Text = folderDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Nothing to do on a pick: the video is made from the box's text and closing saves its
        /// index.
        /// </summary>
        private void cmbOutputDir_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Nothing depends on the shown tab.
        /// </summary>
        private void tcView_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gives every tile the stay duration and transition of the video options, so the slides'
        /// own values no longer differ from them.
        /// </summary>
        private void btnApplyToAllSlides_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < fplVideoImages.Controls.Count; i++)
            {
                ucVideoImage vi = fplVideoImages.Controls[i] as ucVideoImage;
                vi.nudStayDuration.Value = nudStayDuration.Value;
                vi.cmbImageTransition.SelectedIndex = cmbImageTransition.SelectedIndex;
            }
        }
        #endregion video options
    }
}
