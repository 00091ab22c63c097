using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public partial class frmMain
    {
        private void btnPlay_Click(object sender, EventArgs e)
        {
            StartConversionClicked(sender, e);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception in the worker is added to the problems the end message shows.
            if (e.Error != null)
            {
                Err += e.Error.Message + "\n";
            }
        }

        /// <summary>
        /// The menu item with the preferences icon opens the output format dialog.
        /// </summary>
        private void OnPreferencesClick(object sender, EventArgs e)
        {
            using (frmOutputFormat frm = new frmOutputFormat())
            {
                frm.ShowDialog(this);
            }
        }
    }
}
