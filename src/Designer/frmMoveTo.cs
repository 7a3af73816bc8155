using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Designer
{
    public partial class frmMoveTo : Form
    {
        /// <summary>
        /// The groups offered, each { TEXT = group name, INDEX = group index }. The caller sets it
        /// before every ShowDialog, so the list is bound again each time the form is shown.
        /// </summary>
        public List<object> items;
        /// <summary>
        /// The INDEX of the group chosen, read by the caller after OK.
        /// </summary>
        public int nodeIndex;
        public frmMoveTo()
        {
            InitializeComponent();
        }

        private void frmMoveTo_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                cbGroup.DataSource = null;
                cbGroup.DisplayMember = "TEXT";
                cbGroup.ValueMember = "INDEX";
                cbGroup.DataSource = items;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            nodeIndex = (int)cbGroup.SelectedValue;
        }
    }
}
