/*
 * A dialog for choosing the type of a new question. Clicking OK stores a type string in public
 * fields, and for the single- and multiple-select options it also records whether several answers
 * are allowed.
 */
using System;
using System.Windows.Forms;
using TaldenexGo_Libs;

namespace Designer
{
    public partial class frmSelectQuestionType : Form
    {
        public string questionType;
        /// <summary>
        /// Defaults to true and is changed only by the two multiple-choice options, so it is not
        /// set by hot-area or drag-and-drop. questionType stays null if the dialog is cancelled.
        /// </summary>
        public bool isMultiple = true;
        public frmSelectQuestionType()
        {
            InitializeComponent();
        }

        private void frmSelectQuestionType_Load(object sender, EventArgs e)
        {
            this.HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rdbSingle.Checked)
            {
                questionType = "MultipleChoice";
                this.isMultiple = false;
            }
            else if (rdbMultiple.Checked)
            {
                questionType = "MultipleChoice";
                this.isMultiple = true;
            }
            else if (rdbHotArea.Checked)
            {
                questionType = "HotArea";
            }
            else if (rdbDrag.Checked)
            { questionType = "DragAndDrop"; }
        }

    }
}
