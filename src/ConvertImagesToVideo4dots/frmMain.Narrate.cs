using System;

namespace ConvertImagesToVideo4dots
{
    public partial class frmMain
    {
        /// <summary>
        /// The toolbar button and the menu item with the record icon open the narration recorder.
        /// </summary>
        private void OnNarrateClick(object sender, EventArgs e)
        {
            // Disposed here: under Mono an owned dialog left to the finalizer fails at exit.
            using (frmNarrate frm = new frmNarrate())
            {
                frm.ShowDialog(this);
            }
        }
    }
}
