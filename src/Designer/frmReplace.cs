/*
 * Collects the search text, the replacement, the match-case and whole-word choices and the
 * direction, and passes them to the main form through the two callbacks given at construction. The
 * main form does the searching and replacing. Each click sends the controls' current state, so no
 * search state is kept here.
 */
using System;
using System.Windows.Forms;
using QuateRen;

namespace Designer
{
    public partial class frmReplace : Form
    {
        public frmMain.FindDelegate FindDelegateCallback;
        public frmMain.ReplaceDelegate ReplaceDelegateCallback;

        /// <summary>
        /// A modeless window. Find Next searches through the main form like the find window does.
        /// Replace overwrites the current hit and moves to the next one; Replace All replaces
        /// every hit from the current position on.
        /// </summary>
        public frmReplace(frmMain.FindDelegate FindDelegateFn, frmMain.ReplaceDelegate ReplaceDelegateFn)
        {
            InitializeComponent();
            FindDelegateCallback = FindDelegateFn;
            ReplaceDelegateCallback = ReplaceDelegateFn;
        }

        private RichTextBoxFinds getFindOptions()
        {
            // Starts from None and adds one flag per checked box, so both checked gives MatchCase
            // | WholeWord. Direction travels as a separate bool, not as a flag.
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

        private void btnReplace_Click(object sender, EventArgs e)
        {
            // False asks the main form to replace only the current hit; Replace All sends true.
            ReplaceDelegateCallback(tbFind.Text, tbReplace.Text, getFindOptions(), false);
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            ReplaceDelegateCallback(tbFind.Text, tbReplace.Text, getFindOptions(), true);
        }

        private void tbFind_TextChanged(object sender, EventArgs e)
        {
            // All three actions are switched together on each text change, so they can be used
            // only while there is text to find.
            btnFindNext.Enabled = tbFind.Text.Length > 0;
            btnReplace.Enabled = tbFind.Text.Length > 0;
            btnReplaceAll.Enabled = tbFind.Text.Length > 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
