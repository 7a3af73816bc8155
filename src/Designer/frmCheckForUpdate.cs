/*
 * Shows the running assembly's version, then, once the form loads, passes it with the editor type
 * to Helper.CheckForUpdate and replaces the placeholder text with the outcome.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using TaldenexGo_Libs;
using TaldenexGo_Libs.Entity;

namespace Designer
{
    public partial class frmCheckForUpdate : Form
    {
        /// <summary>
        /// Read once, so the version shown and the version sent for checking are the same string.
        /// </summary>
        private readonly string currentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        public frmCheckForUpdate()
        {
            InitializeComponent();
            lblCurrentVersion.Text = "Current version: " + currentVersion;
        }

        private async void frmCheckForUpdate_Load(object sender, EventArgs e)
        {
            UpdateResult result = await Helper.CheckForUpdate(Constants.Editor_Type, currentVersion);
            if (result.result)
            {
                // On success the newest version, download link and release notes go on separate
                // lines.
                lblResult.Text = "Newest version: " + result.version + Environment.NewLine + result.download_url + Environment.NewLine + result.release_notes;
            }
            else
            {
                lblResult.Text = result.message;
            }
        }
    }
}
