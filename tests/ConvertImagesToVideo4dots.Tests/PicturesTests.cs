/*
 * Covers how the main form builds and edits its list of picture tiles: adding files, folders and
 * import lists, moving, deleting and clearing tiles, Shift range selection, the context menu,
 * per-slide audio and the recent-files list. Each test gets a temp folder holding an 8x6 PNG, a
 * 6x8 JPEG and a text file, plus a shown frmMain. Dispose resets Settings.Default and deletes the
 * folder. Results are read through Tiles, which lists every tile as its number followed by its
 * file name.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConvertImagesToVideo4dots;
using ConvertImagesToVideo4dots.Properties;
using Licensing;
using Xunit;
using static ConvertImagesToVideo4dots.Tests.TestSupport;

namespace ConvertImagesToVideo4dots.Tests
{
    public class PicturesTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pictures-" + Guid.NewGuid().ToString("N"));
        private readonly frmMain f;

        public PicturesTests()
        {
            Directory.CreateDirectory(dir);
            new Bitmap(8, 6).Save(Path.Combine(dir, "a.png"), ImageFormat.Png);
            new Bitmap(6, 8).Save(Path.Combine(dir, "b.jpg"), ImageFormat.Jpeg);
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a picture");
            f = new frmMain();
            f.Show();
        }

        public void Dispose()
        {
            f.Dispose();
            Settings.Default.Reset();
            Directory.Delete(dir, true);
        }

        private string P(string name) { return Path.Combine(dir, name); }

        /// <summary>
        /// Produces text such as "1b.jpg,2a.png": each tile label with the PHOTO resource text
        /// removed, followed by the picture's file name, in panel order.
        /// </summary>
        private string Tiles()
        {
            return string.Join(",", f.fplVideoImages.Controls.Cast<ucVideoImage>()
                .Select(v => v.lblNumber.Text.Replace(Resources.PHOTO, "") + Path.GetFileName(v.ImageFilepath)));
        }

        [Fact]
        public void AddsPicturesFromFilesAFolderAndAnImportListAndReportsTheRest()
        {
            // SilentAddErr collects the names of refused files. It is cleared so that only this
            // test's failures show.
            f.SilentAddErr = "";
            Assert.True(f.AddFile(P("b.jpg")));
            // A file that is not a picture and one that does not exist are both refused, and both
            // are named in SilentAddErr.
            Assert.False(f.AddFile(P("notes.txt")));
            Assert.False(f.AddFile(P("gone.png")));
            Assert.Contains("notes.txt", f.SilentAddErr);
            Assert.Contains("gone.png", f.SilentAddErr);

            f.SilentAddErr = "";
            f.AddFolder(dir);                     // the pictures only, in name order
            Assert.Equal("", f.SilentAddErr);

            File.WriteAllLines(P("l.importlist"), new[] { "a.png", "missing.png" });
            // Bare names in the list are found next to the list file: a.png loads, and missing.png
            // is reported.
            f.ImportList(P("l.importlist"));
            Assert.Contains("missing.png", f.SilentAddErr);
            // The order is b.jpg from the single add, then a.png and b.jpg from the folder in name
            // order, with notes.txt skipped silently, then a.png from the list.
            Assert.Equal("1b.jpg,2a.png,3b.jpg,4a.png", Tiles());
        }

        [Fact]
        public void ImportListLinesTakeQuotedPathsCutTextsAtTheSemicolonAndSkipComments()
        {
            // A name containing a semicolon and a space checks that quotes keep the semicolon as
            // part of the path.
            File.Copy(P("a.png"), P("we;ird a.png"));
            File.WriteAllLines(P("l.importlist"), new[]
            {
                "# b.jpg",
                "\"we;ird a.png\";\"a text\"",
                "",
                "b.jpg;a text",
                "'a.png'",
            });
            f.SilentAddErr = "";
            // Of the five lines, the # line and the blank line are skipped. Text after the
            // semicolon that follows a path is dropped, and single quotes also wrap a path.
            f.ImportList(P("l.importlist"));
            Assert.Equal("", f.SilentAddErr);
            Assert.Equal("1we;ird a.png,2b.jpg,3a.png", Tiles());
        }

        [Fact]
        public void SelectedPicturesMoveAreRemovedAndClearAllAsksFirst()
        {
            f.AddFile(P("a.png"));
            f.AddFile(P("b.jpg"));
            f.AddFile(P("a.png"));
            ucVideoImage[] t = f.fplVideoImages.Controls.Cast<ucVideoImage>().ToArray();

            // Selecting the last tile and moving it up twice brings it to the front. A third move
            // leaves it there.
            t[2].Selected = true;
            Invoke(f, "tsbMoveUp_Click", f, EventArgs.Empty);
            Invoke(f, "tsbMoveUp_Click", f, EventArgs.Empty);
            Invoke(f, "tsbMoveUp_Click", f, EventArgs.Empty);   // already first: stays
            Assert.Same(t[2], f.fplVideoImages.Controls[0]);
            Assert.Equal("1a.png,2a.png,3b.jpg", Tiles());
            Invoke(f, "tsbMoveDown_Click", f, EventArgs.Empty);
            Assert.Same(t[2], f.fplVideoImages.Controls[1]);

            // The Delete key on the form removes the selected tile, the moved a.png now in second
            // place, and the remaining tiles are renumbered.
            Invoke(f, "frmMain_KeyUp", f, new KeyEventArgs(Keys.Delete));
            Assert.Equal("1a.png,2b.jpg", Tiles());

            // The callback sets the answer of the confirmation dialog that Clear All shows. No
            // keeps both tiles, and Yes removes them all.
            OnDialog(d => d.DialogResult = DialogResult.No);
            Invoke(f, "OnClearAllClick", f, EventArgs.Empty);
            Assert.Equal(2, f.fplVideoImages.Controls.Count);
            OnDialog(d => d.DialogResult = DialogResult.Yes);
            Invoke(f, "OnClearAllClick", f, EventArgs.Empty);
            Assert.Equal(0, f.fplVideoImages.Controls.Count);
        }

        // Holds or lets go of Shift in the keyboard state that Control.ModifierKeys reads under Mono (X11).
        private static void Shift(bool down)
        {
            // Reaches Mono's X11 driver type by name to get its static Keyboard object, which
            // holds the key state table.
            Type x11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object keyboard = x11.GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Writing 0x80 into the ShiftKey slot holds Shift down, and writing 0 releases it.
            Field<byte[]>(keyboard, "key_state_table")[(int)Keys.ShiftKey] = (byte)(down ? 0x80 : 0);
        }

        [Fact]
        public void AFirstShiftClickSelectsTheRangeFromTheTileClickedBefore()
        {
            for (int i = 0; i < 4; i++) f.AddFile(P("a.png"));
            ucVideoImage[] t = f.fplVideoImages.Controls.Cast<ucVideoImage>().ToArray();
            ucVideoImage.SelectingShiftImages = false;   // the session's first Shift click follows
            // A plain click on the third tile marks where the range begins.
            Invoke(t[2], "ucVideoImage_MouseDown", t[2], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Shift(true);
            // Shift-click on the first tile. The finally block releases Shift so that later code
            // sees no modifier held.
            try { Invoke(t[0], "ucVideoImage_MouseDown", t[0], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }
            finally { Shift(false); }
            // Tiles 0 through 2 are selected, including the tile clicked before; tile 3 stays
            // unselected.
            Assert.Equal(new[] { true, true, true, false }, t.Select(v => v.Selected));
        }

        [Fact]
        public void TheListMenuIsOnThePanelAndOpensOnlyWithASelectedPicture()
        {
            f.AddFile(P("a.png"));
            Assert.NotNull(f.fplVideoImages.ContextMenuStrip);
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            // With no tile selected, the Opening handler cancels the menu.
            Invoke(f, "cmsGridView_Opening", f.fplVideoImages.ContextMenuStrip, e);
            Assert.True(e.Cancel);
            ((ucVideoImage)f.fplVideoImages.Controls[0]).Selected = true;
            e = new System.ComponentModel.CancelEventArgs();
            Invoke(f, "cmsGridView_Opening", f.fplVideoImages.ContextMenuStrip, e);
            Assert.False(e.Cancel);
        }

        [Fact]
        public void SlideAudioChosenInTheDialogIsStoredOnTheTile()
        {
            f.AddFile(P("a.png"));
            ucVideoImage tile = (ucVideoImage)f.fplVideoImages.Controls[0];
            OnDialog(d =>
            {
                frmAddAudio a = (frmAddAudio)d;
                // Fills in the audio dialog as a user would: a file, a 1.5 s delay with its box
                // ticked, then OK.
                a.txtAudioFilepath.Text = P("voice.mp3");
                a.chkDelay.Checked = true;
                a.nudDelayAudio.Value = 1.5m;
                a.DialogResult = DialogResult.OK;
            });
            // PerformClick opens the dialog, and the answers set above are stored on the tile's
            // AudioFilepath and AudioDelay.
            tile.btnAudio.PerformClick();
            Assert.Equal(P("voice.mp3"), tile.AudioFilepath);
            Assert.Equal(1.5m, tile.AudioDelay);

            // Reopened on the stored choice; Cancel keeps it.
            decimal shown = -1;
            // Captures the delay the dialog shows when it opens, then cancels.
            OnDialog(d => { shown = ((frmAddAudio)d).nudDelayAudio.Value; d.DialogResult = DialogResult.Cancel; });
            tile.btnAudio.PerformClick();
            Assert.Equal(1.5m, shown);
            Assert.Equal(P("voice.mp3"), tile.AudioFilepath);
        }

        [Fact]
        public void RecentListPutsTheLatestFirstOnceAndKeepsThirteen()
        {
            // Fourteen names, then f5 again: f5 moves to the top instead of appearing twice, and
            // f1, the oldest, falls off the thirteen-item list.
            for (int i = 1; i <= 14; i++) RecentItems.SaveRecentFile("f" + i);
            RecentItems.SaveRecentFile("f5");
            // The saved setting joins entries with a separator taken from StringTable, and empty
            // pieces are dropped when splitting.
            string[] saved = Settings.Default.AddFilesRecent.Split(new[] { StringTable.Get(33950) }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "f5", "f14", "f13", "f12", "f11", "f10", "f9", "f8", "f7", "f6", "f4", "f3", "f2" }, saved);
            // The tsdbAddFile drop-down shows the same names in the same order.
            Assert.Equal(saved, f.tsdbAddFile.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
        }
    }
}
