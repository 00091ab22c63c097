using System;
using System.Reflection;
using ConvertImagesToVideo4dots;
using ConvertImagesToVideo4dots.Properties;
using Xunit;

namespace ConvertImagesToVideo4dots.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartRefusesWithoutALicenceFile()
        {
            frmMain.Instance = null;
            MethodInfo main = typeof(Licensing.LicenseManager).Assembly.GetType("Licensing.Launcher")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

            TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { new string[0] }));

            Assert.Contains("Contact Support", e.InnerException.Message);
            Assert.Null(frmMain.Instance);
        }

        [Fact]
        public void MainWindowShowsTheSettingsSavedOnClose()
        {
            try
            {
                frmMain first = new frmMain();
                first.Show();
                Assert.Equal(17, first.cmbImageTransition.Items.Count);
                Assert.Equal(9, first.cmbImageAlign.Items.Count);
                Assert.Equal(3, first.cmbSizeMode.Items.Count);
                first.nudStayDuration.Value = 7.5m;
                first.cmbImageAlign.SelectedIndex = 8;
                first.chkOverwrite.Checked = true;
                first.Close();

                Settings.Default.Reload();
                frmMain second = new frmMain();
                second.Show();
                Assert.Equal(7.5m, second.nudStayDuration.Value);
                Assert.Equal(8, second.cmbImageAlign.SelectedIndex);
                Assert.True(second.chkOverwrite.Checked);
                second.Close();
            }
            finally
            {
                Settings.Default.Reset();
            }
        }
    }
}
