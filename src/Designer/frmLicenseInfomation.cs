using System.Windows.Forms;
using TaldenexGo_Libs;

namespace Designer
{
    public partial class frmLicenseInfomation : Form
    {
        /// <param name="expired">The expiry date the licence check returned (ApiResult.expired_at).</param>
        public frmLicenseInfomation(string expired)
        {
            InitializeComponent();
            lblProduct.Text = Constants.DesignerTitle;
            lblExpired.Text = "License expires on: " + expired;
        }
    }
}
