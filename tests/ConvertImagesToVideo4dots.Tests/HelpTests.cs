/*
 * Drives help and licensing code of the main program: sharing by mail, the about box, the licence
 * check timer, the edit-distance score and timestamp parsing. Private handlers are reached through
 * TestSupport's reflection Invoke. Global state a test changes, such as PATH or frmAbout.LDT, is
 * restored in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using ConvertImagesToVideo4dots;
using Licensing;
using Xunit;
using static ConvertImagesToVideo4dots.Tests.TestSupport;

namespace ConvertImagesToVideo4dots.Tests
{
    public class HelpTests
    {
        [Fact]
        public void ShareByEmailOpensTheMailMessageOfTheStart()
        {
            // The mail program is whatever answers "mailto:..." on PATH; here a script that notes it ran.
            string dir = Path.Combine(Path.GetTempPath(), "help-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string marker = Path.Combine(dir, "opened");
            // The script's file name is the mailto: string with the address URL-encoded, so only a
            // launch of that exact mail link finds it once its folder leads PATH.
            string program = Path.Combine(dir, "mailto:" + HttpUtility.UrlEncode(AppState.MailAddress));
            File.WriteAllText(program, "#!/bin/sh\ntouch '" + marker + "'\n");
            // The launcher can only run an executable file, and WaitForExit makes sure chmod has
            // finished before the click.
            System.Diagnostics.Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                using (frmMain main = new frmMain())
                {
                    Invoke(main, "ShareByEmailClicked", main, EventArgs.Empty);
                }
                // The launched process runs apart from the test, so the marker is polled for up to
                // 50 x 100 ms = 5 s.
                for (int i = 0; i < 50 && !File.Exists(marker); i++) Thread.Sleep(100);
                Assert.True(File.Exists(marker));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AboutShowsTheLicenceDate()
        {
            // LDT is static, so the new form reads the value set here, and finally sets it back to
            // null for other tests.
            frmAbout.LDT = "20240229235958";
            try
            {
                using (frmAbout about = new frmAbout())
                {
                    // Only the form's top-level controls are searched, so the stamp must appear
                    // directly on one of them.
                    Assert.Contains(about.Controls.Cast<Control>(), c => c.Text.Contains("20240229235958"));
                }
            }
            finally
            {
                frmAbout.LDT = null;
            }
        }

        [Fact]
        public void LicenceTimerRefusesWithoutAKeyAndUnlocksNothing()
        {
            frmMain main = new frmMain();
            main.Show();
            // The refusal is shown in a message box; close it when it is up.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            bool shown = false;
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f != main) { shown = true; f.Close(); break; }
                }
            };
            closer.Start();
            try
            {
                // The tick handler is called directly, with timer1 enabled as it would be during a
                // real tick.
                main.timer1.Enabled = true;
                Invoke(main, "timer1_Tick", main, EventArgs.Empty);
            }
            finally
            {
                closer.Dispose();
            }

            // Without a key the handler refuses: the main form ends up disposed, both timers are
            // stopped and LicenseManager stays unregistered.
            Assert.True(shown);
            Assert.True(main.IsDisposed);
            Assert.False(main.timer1.Enabled);
            Assert.False(main.timer3.Enabled);
            Assert.False(LicenseManager.IsRegistered);
        }

        [Fact]
        public void EditDistanceDecidesTheLicenceScore()
        {
            Levenshtein levenshtein = new Levenshtein();
            // Known edit-distance pairs: kitten to sitting needs three edits (two substitutions
            // and one insertion), and flaw to lawn needs two (drop f, add n).
            Assert.Equal(3, levenshtein.iLD("kitten", "sitting"));
            Assert.Equal(2, levenshtein.iLD("flaw", "lawn"));
            // Against an empty string the distance is the other string's length, 13 characters.
            Assert.Equal(13, levenshtein.iLD("", "DemoLicesnsID"));
            // LicenseManager: only a key equal to the signature scores 100, one edit less fails.
            Assert.Equal(100, 100 - levenshtein.iLD("sig***2010250306", "sig***2010250306"));
            // One changed last character costs one edit, so the score 100 - distance falls to 99.
            Assert.Equal(99, 100 - levenshtein.iLD("sig***2010250306", "sig***2010250307"));
        }

        [Fact]
        public void StampsParseToTheirDateAndABrokenStampThrows()
        {
            // ParseDate is private and static, so it is fetched by reflection, and its exceptions
            // come back wrapped in TargetInvocationException.
            MethodInfo parseDate = typeof(LicenseChecker).GetMethod("ParseDate", BindingFlags.NonPublic | BindingFlags.Static);
            DateTime expected = new DateTime(2024, 2, 29, 23, 59, 58);

            Assert.Equal(expected, LicenseManager.ParseTimestamp("20240229235958"));
            Assert.Equal(expected, parseDate.Invoke(null, new object[] { "20240229235958" }));
            // A month of 13 is rejected with ArgumentOutOfRangeException, not with a format error.
            Assert.Throws<ArgumentOutOfRangeException>(() => LicenseManager.ParseTimestamp("20241301000000"));
            // A stamp too short for the fourteen-digit year-month-day-hour-minute-second layout
            // fails the same way inside ParseDate.
            TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => parseDate.Invoke(null, new object[] { "2024022923" }));
            Assert.IsType<ArgumentOutOfRangeException>(e.InnerException);
        }
    }
}
