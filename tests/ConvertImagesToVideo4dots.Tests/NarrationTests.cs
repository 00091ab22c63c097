/*
 * Exercises the narration dialog opened from the main form: its table of slide times, the paged
 * thumbnail strip, recording and playback, and which tile receives the finished recording. Each
 * test gets a fresh temp folder holding one 40x30 PNG, a shown frmMain whose tiles all load that
 * picture, and a cleared frmNarrate.Instance. The dialog's Load raises message boxes, so a 100 ms
 * timer keeps closing them. Dispose stops that timer, disposes both forms, resets Settings.Default
 * and deletes the folder, so every test starts from default settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ConvertImagesToVideo4dots;
using ConvertImagesToVideo4dots.Properties;
using Xunit;
using static ConvertImagesToVideo4dots.Tests.TestSupport;

namespace ConvertImagesToVideo4dots.Tests
{
    public class NarrationTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder per test instance keeps runs from sharing files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "narration-" + Guid.NewGuid().ToString("N"));
        private readonly frmMain f;
        /// <summary>
        /// A WinForms timer is used because its ticks run on the UI thread, inside whatever modal
        /// loop is currently open.
        /// </summary>
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
        private frmNarrate n;

        public NarrationTests()
        {
            Directory.CreateDirectory(dir);
            new Bitmap(40, 30).Save(P("a.png"), ImageFormat.Png);
            f = new frmMain();
            f.Show();
            // Cleared so that the driver in the recording test only sees a dialog opened during
            // this test.
            frmNarrate.Instance = null;
            // No profiles ship (their XML paths are hidden strings): Load shows the profile errors. Close them.
            closer.Tick += (s, e) =>
            {
                // Boxes are recognised by a type name containing MessageBox. ToList copies
                // OpenForms first because closing a form removes it from that collection.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name.Contains("MessageBox")).ToList())
                    box.Close();
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Stop();
            if (n != null) n.Dispose();
            f.Dispose();
            // Settings.Default is shared by all tests, so the durations and recording choices a
            // test sets are reset here.
            Settings.Default.Reset();
            Directory.Delete(dir, true);
        }

        private string P(string name) { return Path.Combine(dir, name); }

        /// <summary>
        /// Tiles are the ucVideoImage controls of the main form's panel, in slide order.
        /// </summary>
        private ucVideoImage Tile(int i) { return (ucVideoImage)f.fplVideoImages.Controls[i]; }

        private void AddTiles(int count)
        {
            for (int i = 0; i < count; i++)
                Assert.True(f.AddFile(P("a.png")));
        }

        private frmNarrate Open()
        {
            // Kept in n so Dispose still disposes the dialog when an assertion fails.
            n = new frmNarrate();
            n.Show();
            return n;
        }

        [Fact]
        public void RecordsANarrationOverTheSlideshowAndTheFirstTileGetsIt()
        {
            AddTiles(3);
            Settings.Default.StayDuration = 2;
            Settings.Default.EffectDuration = 1;
            Tile(1).chkDuration.Checked = true;      // the second slide stays 4 s
            Tile(1).nudStayDuration.Value = 4;
            string rec = P("RA_Speech.mp3");
            string total = null, device = null;
            List<decimal> times = null;
            Exception error = null;
            DateTime played = DateTime.MinValue;
            double playedFor = 0;
            bool playEnded = false;
            // OnNarrateClick shows the dialog modally and only returns once it closes. This UI
            // timer therefore does the dialog's work from inside that modal loop and finishes it
            // through OK.
            System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 100 };
            driver.Tick += (s, e) =>
            {
                frmNarrate d = frmNarrate.Instance;
                // Load is done once it set the slide times: between its message boxes none is open.
                if (d == null || !d.Visible || d.slideTimes.Count == 0 || Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name.Contains("MessageBox")))
                    return;
                try
                {
                    if (played == DateTime.MinValue)
                    {
                        total = Field<Label>(d, "lblSumSeconds").Text;
                        device = Field<ComboBox>(d, "cmbMicrophone").Text;
                        times = d.slideTimes;
                        d.txtAudioFilepath.Text = rec;
                        Invoke(d, "tsbRecord_Click", null, EventArgs.Empty);
                        // The UI thread is held for one second between Record and Stop, so the
                        // recording is roughly that long when played back.
                        Thread.Sleep(1000);
                        Invoke(d, "tsbStop_Click", null, EventArgs.Empty);
                        Invoke(d, "tsbPlay_Click", null, EventArgs.Empty);     // Play: hear the recording back
                        played = DateTime.Now;
                        return;
                    }
                    // The preview ends by itself (timer1_Tick) once the recording has played.
                    playedFor = (DateTime.Now - played).TotalSeconds;
                    // While Pause is still enabled, playback is running. The driver waits up to 5
                    // s for it to end on its own before checking the buttons.
                    if (Field<ToolStripButton>(d, "tsbPause").Enabled && playedFor < 5)
                        return;
                    driver.Stop();
                    // Playback ended cleanly if Pause is disabled again and Record and Preview are
                    // enabled.
                    playEnded = !Field<ToolStripButton>(d, "tsbPause").Enabled && Field<ToolStripButton>(d, "tsbRecord").Enabled
                        && Field<ToolStripButton>(d, "tsbPreview").Enabled;
                    Invoke(d, "btnOk_Click", null, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    // The failure is kept for the assertion after the modal call, and the dialog
                    // is closed so the test fails instead of hanging.
                    driver.Stop();
                    error = ex;
                    d.Close();
                }
            };
            driver.Start();

            Invoke(f, "OnNarrateClick", null, EventArgs.Empty);   // the toolbar's record button

            Assert.Null(error);
            Assert.Equal("00:10.0", total);                                 // 2, then 1 + 4, then 1 + 2
            // Each slide's start time plus the video's end: slide 2 starts at 2 s, slide 3 at 7 s,
            // and the video ends at 10 s.
            Assert.Equal(new decimal[] { 0, 2, 7, 10 }, times);
            Assert.False(string.IsNullOrEmpty(device));
            Assert.True(File.Exists(rec));
            Assert.True(playEnded, "the preview still ran after " + playedFor + " s");
            // A playback of 0.9 to 3 s fits the one-second recording plus the delays between
            // ticks.
            Assert.InRange(playedFor, 0.9, 3);
            // With the default first-item choice, the recording goes to the first tile and its
            // audio button turns yellow, while the other tiles keep an empty path.
            Assert.Equal(rec, Tile(0).AudioFilepath);
            Assert.Equal(Color.Yellow, Tile(0).btnAudio.BackColor);
            Assert.Equal("", Tile(1).AudioFilepath);
        }

        [Fact]
        public void TheStripShowsThePageOfFiveHoldingTheSlideAtTheElapsedTime()
        {
            AddTiles(7);
            // With 0.1 s stays and 0.1 s transitions, slides after the first start 0.2 s apart.
            // That is short enough to cross a page boundary within the 1.3 s the stopwatch runs.
            Settings.Default.StayDuration = 0.1m;
            Settings.Default.EffectDuration = 0.1m;
            Tile(6).chkDuration.Checked = true;      // the last slide runs from 1.1 s to 61.2 s
            Tile(6).nudStayDuration.Value = 60;
            Open();
            Assert.Equal(new decimal[] { 0, 0.1m, 0.3m, 0.5m, 0.7m, 0.9m, 1.1m, 61.2m }, n.slideTimes);
            PictureBox strip = Field<PictureBox>(n, "pbImages");
            // Paints into a throwaway bitmap the size of the strip, because the handler works out
            // which page to show while it paints.
            Action paint = () =>
            {
                using (Bitmap b = new Bitmap(strip.Width, strip.Height))
                using (Graphics g = Graphics.FromImage(b))
                    Invoke(n, "pbImages_Paint", strip, new PaintEventArgs(g, strip.ClientRectangle));
            };

            paint();                                 // at 0 s: slide 1, page 1-5
            // Indices are zero-based: the first page covers slides 0 to 4, five per page.
            Assert.Equal(0, Field<int>(n, "FirstSlideNumber"));
            Assert.Equal(4, Field<int>(n, "LastSlideNumber"));

            // The strip takes the elapsed time from the dialog's stopwatch. Running it about 1.3 s
            // lands in slide 7, which starts at 1.1 s and sits on the second page, a page ending
            // at the last slide.
            n.stopWatch.Start();
            Thread.Sleep(1300);
            n.stopWatch.Stop();
            paint();                                 // past 1.1 s: slide 7, page 6-7
            Assert.Equal(5, Field<int>(n, "FirstSlideNumber"));
            Assert.Equal(6, Field<int>(n, "LastSlideNumber"));
        }

        [Fact]
        public void TheLastSlidesOwnTransitionLeavesTheTimesOfTheVideo()
        {
            AddTiles(3);
            Settings.Default.StayDuration = 2;
            Settings.Default.EffectDuration = 1;
            Tile(2).chkImageTransition.Checked = true;   // the transition from the last slide: none follows
            Tile(2).cmbImageTransition.SelectedIndex = 1;
            Open();
            // A transition set on the last slide adds no time: slide 2 starts at 0 + 2 = 2 s,
            // slide 3 at 2 + 1 + 2 = 5 s, and the video ends at 5 + 1 + 2 = 8 s.
            Assert.Equal(new decimal[] { 0, 2, 5, 8 }, n.slideTimes);
        }

        [Fact]
        public void OkAttachesTheRecordingToTheFirstSelectedTileWhenThatChoiceIsTicked()
        {
            AddTiles(3);
            Tile(1).Selected = true;
            Tile(2).Selected = true;
            Open();
            CheckBox first = Field<CheckBox>(n, "chkRecordintAddAsFirstItem");
            CheckBox selected = Field<CheckBox>(n, "chkAddAudioToAllSelectedItems");
            Assert.True(first.Checked);              // the saved choice (default: the first tile)

            selected.Checked = true;                 // one choice unticks the other
            Assert.False(first.Checked);
            // Creates the file that the OK handler attaches; empty content is enough for this
            // test.
            File.WriteAllText(P("talk.mp3"), "");
            n.txtAudioFilepath.Text = P("talk.mp3");
            Invoke(n, "btnOk_Click", null, EventArgs.Empty);

            // Only tile 1, the first selected tile, gets the path. Tile 2 is also selected but
            // stays empty, as does the unselected tile 0.
            Assert.Equal(new[] { "", P("talk.mp3"), "" }, Enumerable.Range(0, 3).Select(i => Tile(i).AudioFilepath));
            // OK saves both choices to Settings.Default, which Dispose resets.
            Assert.True(Settings.Default.RecordingAddToSelected);
            Assert.False(Settings.Default.RecordingAddToFirst);
            // Ticking the first-item choice again unticks the selected-items choice, so the two
            // boxes behave as a pair in both directions.
            first.Checked = true;
            Assert.False(selected.Checked);
        }
    }
}
