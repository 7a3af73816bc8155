/*
 * Shows an exam's file path, name, title, number, file version, created and modified values as
 * read-only labels, and lets the user switch the password on or off and edit it. Only OK hands the
 * password text and flag to SavePasswordCallback, then closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using QuateRen_Core.Models;

namespace Designer
{
    public partial class frmExamProperty : Form
    {
        public QuateRen.frmMain.SavePasswordDelegate SavePasswordCallback;

        /// <summary>
        /// Shows the exam's properties. The password box starts with the stored value, so OK
        /// without a change hands that value back and it is kept as it is.
        /// </summary>
        public frmExamProperty(QuateRen.frmMain.SavePasswordDelegate savePasswordDelegate, Exam exam, string filePath)
        {
            InitializeComponent();
            SavePasswordCallback = savePasswordDelegate;
            lbFilePathValue.Text = filePath;
            lbNameValue.Text = exam.Name;
            lbTitleValue.Text = exam.Title;
            lbNumberValue.Text = exam.Number;
            lbFileVersionValue.Text = exam.FileVersion;
            lbCreatedValue.Text = exam.Created;
            lbModifiedValue.Text = exam.Modified;
            ckUsePassword.Checked = exam.UsePassword;
            // With no password in use the box starts empty, so ticking the box and pressing OK
            // without typing hands back an empty password.
            txtPassword.Text = exam.UsePassword ? exam.Password : "";
            txtPassword.Enabled = exam.UsePassword;
        }

        private void ckUsePassword_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the box keeps its text, and OK still passes that text along with the
            // unchecked flag.
            txtPassword.Enabled = ckUsePassword.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SavePasswordCallback(txtPassword.Text, ckUsePassword.Checked);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // SavePasswordCallback is not called here, so nothing is handed back.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
