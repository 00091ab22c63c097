using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Base of the effect dialogs whose only choice is a threshold from 0 to 255; a dialog gives its
    /// title, the threshold it starts at, and Apply.
    /// </summary>
    public abstract class ThresholdWorkForm : IWorkForm
    {
        private Button btnOK;
        private Button btnCancel;
        protected TrackBar trcThreshold;
        private Label lblThreshold;

        protected ThresholdWorkForm(string text, int threshold)
        {
            InitializeComponent(text, threshold);
        }

        protected override void GetChanges()
        {
            lblThreshold.Text = trcThreshold.Value.ToString();
        }

        private void InitializeComponent(string text, int threshold)
        {
            trcThreshold = AddTrackBarRow("Threshold", 12, 0, 255, threshold, out lblThreshold);
            AddOkCancel(70, out btnOK, out btnCancel);
            SetUpDialog(text, 112);
        }
    }
}
