using System;
using System.Windows.Forms;
using TaldenexGo_Libs;
using TaldenexGo_Libs.Entity;

namespace Designer
{
    public partial class frmUpdateLicense : Form
    {
        public frmUpdateLicense()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes with OK only once the server has accepted the new key and the licence it issued
        /// replaces the stored one; a refusal is shown under the key and the dialog stays.
        /// </summary>
        private async void btnOK_Click(object sender, EventArgs e)
        {
            btnOK.Enabled = false;
            lblMessage.Text = string.Empty;
            ApiResult result = await Helper.UpdateLicense(Constants.Editor_Type, txtLicenseKey.Text.Trim());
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
