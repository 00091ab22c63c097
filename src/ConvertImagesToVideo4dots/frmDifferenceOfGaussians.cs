using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Offers the difference-of-Gaussians variants; the editor reads cmbEdgeDetection after OK and
    /// filters and loads the picture itself, so this dialog only asks.
    /// </summary>
    public class frmDifferenceOfGaussians : EffectDialog
    {
        private Button btnOK;
        private Button btnCancel;
        public ComboBox cmbEdgeDetection;

        public frmDifferenceOfGaussians()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            cmbEdgeDetection = AddComboBoxRow("Filter", 1, "Macro", "Type1", "Type2", "Type3", "Type4", "Type5", "Type6");
            AddOkCancel(60, out btnOK, out btnCancel);
            SetUpDialog("Difference of Gaussians", 102);
        }
    }
}
