using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ConvertImagesToVideo4dots.Tests
{
    public class EffectDialogsTests
    {
        [Fact]
        public void SolariseDialogInvertsTheChannelsAboveItsThresholdOnOK()
        {
            string file = Path.Combine(Path.GetTempPath(), "effect-dialog-test.png");
            using (Bitmap b = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.FromArgb(200, 140, 50));
                b.Save(file);
            }
            frmMain main = new frmMain();
            main.Show();
            main.AddFile(file);
            frmImage editor = new frmImage(file);
            editor.Show();

            // The dialog is modal: a timer started before it opens moves its slider and presses OK.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                frmSolarize dialog = Application.OpenForms.OfType<frmSolarize>().Single();
                dialog.Controls.OfType<TrackBar>().Single().Value = 150;
                dialog.Controls.OfType<Button>().Single(btn => btn.Text == "OK").PerformClick();
            };
            timer.Start();
            typeof(frmImage).GetMethod("OnFilterMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor, new object[] { new ToolStripMenuItem { Name = "solariseToolStripMenuItem" }, EventArgs.Empty });

            // Red 200 is above 150 and is inverted; green 140 (above the default 128) and blue 50 stay.
            Assert.Equal(Color.FromArgb(55, 140, 50), main.MainImageArgs.Bmp.GetPixel(20, 15));
            Assert.Equal(Color.FromArgb(200, 140, 50), main.MainImageArgs.UndoBmp.GetPixel(20, 15));
            editor.Dispose();
            main.Dispose();
            main.timer3.Dispose();   // frmMain never disposes its timers: stop the closed window's 30 s licence check.
        }
    }
}
