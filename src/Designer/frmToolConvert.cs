/*
 * Shows a blank 400 by 300 window with no controls or event handlers.
 */
using System.Windows.Forms;

namespace Designer
{
    public partial class frmToolConvert : Form
    {
        public frmToolConvert()
        {
            InitializeComponent();
        }
    }
}
