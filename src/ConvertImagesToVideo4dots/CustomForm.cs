using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class CustomForm : Form
    {
    }
}
