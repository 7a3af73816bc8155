using System;
using System.Windows.Forms;
using TaldenexGo_Libs;
using TaldenexGo_Libs.Entity;

namespace Designer
{
    public partial class frmActive : Form
    {
        public frmActive()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes with OK only once the server has accepted the key and the licence it issued is
        /// stored; a refusal is shown under the key and the dialog stays.
        /// </summary>
        private async void btnOK_Click(object sender, EventArgs e)
        {
            btnOK.Enabled = false;
            lblMessage.Text = string.Empty;
            ApiResult result = await Helper.ActivateLicense(Constants.Editor_Type, txtLicenseKey.Text.Trim());
            btnOK.Enabled = true;
            if (result.result)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                lblMessage.Text = result.message;
            }
        }
    }
}
