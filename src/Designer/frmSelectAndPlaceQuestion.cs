using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuateRen_Core.Models;
using TaldenexGo_Libs.Entity;

namespace Designer
{
    public partial class frmSelectAndPlaceQuestion : Form
    {
        public frmSelectAndPlaceQuestion(QuateRen.frmMain.FocusOnControlDelegate focusOnControlDelegate, QuateRen.frmMain.DrawChangeDelegate drawChangeDelegate, QuateRen.frmMain.DrawChangeDragAndDropDelegate drawChangeDragAndDropDelegate, QuateRen.frmMain.CallDragAndDropDelegate callDragAndDropDelegate, QuateRen.frmMain.UpdateGroupIndexInPropertyDelegate updateGroupIndexInPropertyDelegate, QuateRen.frmMain.TextChangeDelegate textChangeDelegate, QuateRen.frmMain.SelectionChangedDelegate selectionChangedDelegate, QuateRen.frmMain.SaveImageAfterDrawDelegate saveImageAfterDrawDelegate, Exam exam, int parentIndex, int nodeIndex, SearchContext searchContext)
        {
            InitializeComponent();
        }

        public void AutoLoadQuestionSame(Exam exam, int parentIndex, int nodeIndex, SearchContext searchContext)
        {
        }

        public void setImage(Image image, bool isNew)
        {
        }

        public void resetAnswer(string dragType)
        {
        }

        public void setGroup(int groupIndex)
        {
        }

        public void ClickOutSideBeforeLoad()
        {
        }

        public void Search(SearchContext searchContext)
        {
        }

        public void find(string text, int start, RichTextBoxFinds options, string field)
        {
        }

        public string Replace(SearchContext searchContext, string replaceText)
        {
            return "";
        }
    }
}
