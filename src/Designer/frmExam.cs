using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuateRen_Core.Models;
using TaldenexGo_Libs.Entity;
using QuateRen;

namespace Designer
{
    public partial class frmExam : Form
    {
        public frmMain.FocusOnControlDelegate FocusOnControlCallback;
        public frmMain.ChangeExamDelegate ChangeExamCallback;
        public frmMain.SelectionChangedDelegate SelectionChangedDelegateCallBack;

        public Exam databaseSample;
        public SearchContext searchContext;
        private bool isLoading;

        /// <summary>
        /// Edits the exam itself, the root node. Every change is written into the exam and handed
        /// back through ChangeExamCallback.
        /// </summary>
        public frmExam(frmMain.FocusOnControlDelegate focusOnControlDelegate, frmMain.ChangeExamDelegate changeExamCallbackFn, frmMain.SelectionChangedDelegate selectionChangedDelegate, Exam exam, SearchContext searchContext)
        {
            InitializeComponent();
            FocusOnControlCallback = focusOnControlDelegate;
            ChangeExamCallback = changeExamCallbackFn;
            SelectionChangedDelegateCallBack = selectionChangedDelegate;
            databaseSample = exam;
            this.searchContext = searchContext;
            // Under Mono, a font set before the handle exists is applied to the whole text once the
            // handle is made; making it now (reading it makes it) keeps the formatting of the
            // description loaded below.
            IntPtr descriptionHandle = rtbExamDescription.Handle;
            configLayout();
            GenSearchContext();
        }

        #region config layout

        private void configLayout()
        {
            isLoading = true;
            txtTitle.Text = databaseSample.Title;
            txtNumber.Text = databaseSample.Number;
            numPassingScore.Value = Math.Max(numPassingScore.Minimum, Math.Min(numPassingScore.Maximum, databaseSample.PassingScore));
            numTimeLimit.Value = Math.Max(numTimeLimit.Minimum, Math.Min(numTimeLimit.Maximum, databaseSample.TimeLimit));
            txtFileVersion.Text = databaseSample.FileVersion;
            txtExamType.Text = databaseSample.ExamType;
            ckShowDescription.Checked = databaseSample.IsShowDescription;
            txtSections.Lines = databaseSample.Sections != null ? databaseSample.Sections.ToArray() : new string[0];
            // Assigning Rtf with text that is not RTF, an empty description included, throws.
            try
            {
                rtbExamDescription.Rtf = databaseSample.Description;
            }
            catch
            {
                rtbExamDescription.Text = databaseSample.Description ?? "";
            }
            rtbExamDescription.DeselectAll();
            isLoading = false;
        }

        #endregion

        #region config events

        /// <summary>
        /// Writes every field of the editor into the exam and hands the exam back.
        /// </summary>
        private void changeExam(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            databaseSample.Title = txtTitle.Text;
            databaseSample.Number = txtNumber.Text;
            databaseSample.PassingScore = (int)numPassingScore.Value;
            databaseSample.TimeLimit = (int)numTimeLimit.Value;
            databaseSample.FileVersion = txtFileVersion.Text;
            databaseSample.ExamType = txtExamType.Text;
            databaseSample.IsShowDescription = ckShowDescription.Checked;
            databaseSample.Sections = txtSections.Lines.Where(s => s.Trim() != "").ToList();
            databaseSample.Description = rtbExamDescription.Rtf;
            ChangeExamCallback(databaseSample);
        }

        private void enterControl(object sender, EventArgs e)
        {
            FocusOnControlCallback(true, (Control)sender, "ExamProperty");
        }

        private void leaveControl(object sender, EventArgs e)
        {
            FocusOnControlCallback(false, (Control)sender, "ExamProperty");
        }

        private void rtbExamDescription_Enter(object sender, EventArgs e)
        {
            FocusOnControlCallback(true, rtbExamDescription, "ExamDescription");
        }

        /// <summary>
        /// Formatting from the toolbar changes no text, so the description is also stored when
        /// focus leaves it.
        /// </summary>
        private void rtbExamDescription_Leave(object sender, EventArgs e)
        {
            FocusOnControlCallback(false, rtbExamDescription, "ExamDescription");
            if (databaseSample.Description != rtbExamDescription.Rtf)
            {
                changeExam(sender, e);
            }
        }

        private void rtbExamDescription_SelectionChanged(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            SelectionChangedDelegateCallBack(rtbExamDescription);
        }

        #endregion

        #region search

        /// <summary>
        /// Clears the previous highlight before showing the next match. When the search condition
        /// changed, the whole description is reset; otherwise only the current selection.
        /// </summary>
        public void Search(SearchContext _searchContext)
        {
            this.searchContext = _searchContext;
            if (searchContext.IsChangeCondition)
            {
                rtbExamDescription.SelectAll();
            }
            ClearSelection();
            GenSearchContext();
        }

        /// <summary>
        /// Selects the next match in the description from start on, or with Reverse the last match
        /// before start (-1: the whole text), gives the description the focus and returns where the
        /// match starts, or -1.
        /// </summary>
        public int find(string text, int start, RichTextBoxFinds options)
        {
            int index = (options & RichTextBoxFinds.Reverse) == 0 ? rtbExamDescription.Find(text, start, options) : rtbExamDescription.Find(text, 0, start, options);
            if (index != -1)
            {
                rtbExamDescription.Focus();
            }
            return index;
        }

        /// <summary>
        /// Replaces the match GenSearchContext left selected and returns the description's new RTF.
        /// It returns an empty string when the context holds no match in the description.
        /// </summary>
        public string Replace(SearchContext _searchContext, string replaceText)
        {
            if (_searchContext != null && _searchContext.Type == SearchTypeEnum.Exam && _searchContext.FindDetail == FindDetailEnum.Question)
            {
                rtbExamDescription.SelectionColor = Color.Black;
                rtbExamDescription.SelectionBackColor = Color.White;
                rtbExamDescription.SelectedText = replaceText;
                return rtbExamDescription.Rtf;
            }
            return string.Empty;
        }

        /// <summary>
        /// Paints the highlighted match back to black on white and deselects it. Under Mono,
        /// colouring an empty selection can lose the caret, so that is left alone.
        /// </summary>
        public void ClearSelection()
        {
            if (rtbExamDescription.SelectionLength > 0)
            {
                rtbExamDescription.SelectionColor = Color.Black;
                rtbExamDescription.SelectionBackColor = Color.White;
            }
            rtbExamDescription.DeselectAll();
        }

        /// <summary>
        /// Highlights the current match by selecting it and painting it white on blue. The
        /// selection is left in place for Replace and the next Search.
        /// </summary>
        private void GenSearchContext()
        {
            if (searchContext != null && searchContext.Type == SearchTypeEnum.Exam && searchContext.FindDetail == FindDetailEnum.Question)
            {
                rtbExamDescription.SelectionStart = searchContext.CurrentPosition;
                rtbExamDescription.SelectionLength = searchContext.Length;
                rtbExamDescription.SelectionColor = Color.White;
                rtbExamDescription.SelectionBackColor = Color.FromArgb(0, 120, 215);
            }
        }

        #endregion
    }
}
