using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuateRen_Core.Models;
using TaldenexGo_Libs.Entity;

namespace Designer
{
    public partial class frmExam : Form
    {
        public frmExam(QuateRen.frmMain.FocusOnControlDelegate focusOnControlDelegate, QuateRen.frmMain.ChangeExamDelegate changeExamCallbackFn, QuateRen.frmMain.SelectionChangedDelegate selectionChangedDelegate, Exam exam, SearchContext searchContext)
        {
            InitializeComponent();
        }

        public void Search(SearchContext searchContext)
        {
        }

        public int find(string text, int start, RichTextBoxFinds options)
        {
            return -1;
        }

        public string Replace(SearchContext searchContext, string replaceText)
        {
            return "";
        }

        public void ClearSelection()
        {
        }
    }
}
