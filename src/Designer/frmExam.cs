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
            configLayout();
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
