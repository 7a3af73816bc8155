/*
 * Fills the About dialog's labels with the designer title and the version number of the running
 * assembly.
 */
using System.Reflection;
using System.Windows.Forms;
using TaldenexGo_Libs;

namespace Designer
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            lblProduct.Text = Constants.DesignerTitle;
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
