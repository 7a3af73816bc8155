/*
 * Shows an OK-only dialog whose message is Utils' text for the given status code.
 */
using System.Windows.Forms;
using QuateRen_Core.Utils;

namespace Designer
{
    public partial class frmNotification : Form
    {
        public frmNotification(int status)
        {
            InitializeComponent();
            // lblMessage exists only once InitializeComponent has run.
            lblMessage.Text = Utils.GetStatusLicenseOpenFileErrorName(status);
        }
    }
}
