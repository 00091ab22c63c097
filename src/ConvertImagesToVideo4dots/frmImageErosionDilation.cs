using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Offers the morphology choices; the editor reads the filter size, the operation and the
    /// channels after OK and filters and loads the picture itself, so this dialog only asks.
    /// </summary>
    public class frmImageErosionDilation : EffectDialog
    {
        private Button btnOK;
        private Button btnCancel;
        public ComboBox cmbFilterSize;
        public RadioButton rdDilate;
        public RadioButton rdErode;
        public RadioButton rdOpen;
        public RadioButton rdClosed;
        public CheckBox chkR;
        public CheckBox chkG;
        public CheckBox chkB;

        public frmImageErosionDilation()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            cmbFilterSize = AddComboBoxRow("Filter size", 1, "Macro", "3", "5", "7", "9", "11");
            rdDilate = AddOperation("Dilate", 12);
            rdErode = AddOperation("Erode", 110);
            rdOpen = AddOperation("Open", 210);
            rdClosed = AddOperation("Close", 310);
            rdDilate.Checked = true;
            AddChannelCheckBoxes(out chkR, out chkG, out chkB);
            AddOkCancel(95, out btnOK, out btnCancel);
            SetUpDialog("Erosion and dilation", 137);
        }

        private RadioButton AddOperation(string text, int x)
        {
            RadioButton rd = new RadioButton { Text = text, Location = new Point(x, 55), AutoSize = true };
            Controls.Add(rd);
            return rd;
        }
    }
}
