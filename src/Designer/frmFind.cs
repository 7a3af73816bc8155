using System;
using System.Windows.Forms;
using QuateRen;

namespace Designer
{
    public partial class frmFind : Form
    {
        public frmMain.FindDelegate FindDelegateCallback;

        /// <summary>
        /// A modeless window: every Find Next hands the text, the options and the direction to the
        /// main form, which walks the exam and shows the hit.
        /// </summary>
        public frmFind(frmMain.FindDelegate FindDelegateFn)
        {
            InitializeComponent();
            FindDelegateCallback = FindDelegateFn;
        }

        /// <summary>
        /// Called by the main form after each search, so the next Enter searches again.
        /// </summary>
        public void focus_tbFind()
        {
            this.Activate();
            tbFind.Focus();
        }

        private RichTextBoxFinds getFindOptions()
        {
            RichTextBoxFinds options = RichTextBoxFinds.None;
            if (cbMatchCase.Checked)
            {
                options |= RichTextBoxFinds.MatchCase;
            }
            if (cbWholeWord.Checked)
            {
                options |= RichTextBoxFinds.WholeWord;
            }
            return options;
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            FindDelegateCallback(tbFind.Text, getFindOptions(), rbDown.Checked);
        }

        private void tbFind_TextChanged(object sender, EventArgs e)
        {
            btnFindNext.Enabled = tbFind.Text.Length > 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
