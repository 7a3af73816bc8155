using System;
using System.IO;
using System.Windows.Forms;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;

namespace Designer
{
    public partial class frmPassword : Form
    {
        private Exam exam;

        /// <summary>
        /// Asks for the password of an exam that has UsePassword set. OK only when the SHA-256 of
        /// what is typed equals Exam.Password; Cancel otherwise.
        /// </summary>
        public frmPassword(Exam exam, string filePath)
        {
            InitializeComponent();
            this.exam = exam;
            lbFile.Text = Path.GetFileName(filePath);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (CryptoHelp.convertTextToSHA256(txtPassword.Text) == exam.Password)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                lbMessage.Text = "The password is incorrect.";
                txtPassword.SelectAll();
                txtPassword.Focus();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
