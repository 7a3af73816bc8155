/*
 * Handles the main editor window's formatting toolbar, help and about menus, tree-view selection,
 * renaming and arrow-key navigation, and RTF export of the open exam, plus opening a file dropped
 * on the window and the license check around opening it. Most handlers share a few form fields:
 * lastControl is the text box that formatting acts on, isSelect blocks font-size changes until the
 * size combo box is clicked, and exam holds the loaded document. OpenFileWhenDragDrop reads a
 * file's metadata into the file* fields and publicKeyFile. AccessOpenFile sends exactly those
 * fields to the license service, so it is only meaningful after a read has filled them. On success
 * it stores the returned key in privateKey_ExamEncrypt.
 */
using Designer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TaldenexGo_Libs;
using TaldenexGo_Libs.Entity;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;

namespace QuateRen
{
    public partial class frmMain : Form
    {
        #region Menu Bold - Italic - Underline

        /// <summary>
        /// Toggles underline. The new Font is built with a single FontStyle, so turning underline
        /// on drops bold and italic, and turning it off leaves plain Regular text. With nothing
        /// selected, the whole control's Font is replaced. Otherwise only SelectionFont changes,
        /// and the size is taken from the size combo box.
        /// </summary>
        private void underLineStripButton_Click(object sender, EventArgs e)
        {

            Font currentFont = ((RichTextBox)lastControl).Font;
            // Starting from the current size means a failed parse below keeps the text at its
            // present size instead of resetting it.
            float newFontSize = currentFont.Size;
            try
            {
                // Turns a combo entry such as "12pt" into "12" and then 12f. If no item is
                // selected, ToString on the null SelectedItem throws; the empty catch then keeps
                // the size set above.
                newFontSize = float.Parse(toolStripComboBox2.SelectedItem.ToString().Replace("pt", string.Empty));
            }
            catch (Exception ex)
            {
            }

            if (underLineStripButton.Checked == true)
            {
                underLineStripButton.Checked = false;

                // An empty selection means the button acts on the control's whole font rather than
                // on a run of text.
                if (((RichTextBox)lastControl).SelectedText == "")
                {
                    ((RichTextBox)lastControl).Font = new Font(currentFont.FontFamily.Name, newFontSize, FontStyle.Regular);
                }
                else
                {
                    Font currentFontSelect = ((RichTextBox)lastControl).SelectionFont;

                    // SelectionFont is null when the selection spans several fonts, so the
                    // control's base font is used as the family source instead.
                    if (currentFontSelect == null)
                    {
                        currentFontSelect = currentFont;
                    }

                    ((RichTextBox)lastControl).SelectionFont = new Font(currentFontSelect.FontFamily.Name, newFontSize, FontStyle.Regular);
                }
            }
            else
            {
                underLineStripButton.Checked = true;

                // The checked states mirror the single-style Font built below, so bold and italic
                // are shown as off.
                italicStripButton.Checked = false;

                boldStripButton.Checked = false;

                if (((RichTextBox)lastControl).SelectedText == "")
                {
                    ((RichTextBox)lastControl).Font = new Font(currentFont.FontFamily.Name, newFontSize, FontStyle.Underline);
                }
                else
                {
                    Font currentFontSelect = ((RichTextBox)lastControl).SelectionFont;

                    if (currentFontSelect == null)
                    {
                        currentFontSelect = currentFont;
                    }

                    ((RichTextBox)lastControl).SelectionFont = new Font(currentFontSelect.FontFamily.Name, newFontSize, FontStyle.Underline);
                }

            }
        }

        #endregion

        #region Menu Help

        private void quateRenOnTheWebToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clickOutControl();
            // Hands the web address to the shell, which opens it with the system's default
            // handler.
            Process.Start("https://www.examdesigner.example");
        }

        private void licenseInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clickOutControl();
            // Passes the form's expired flag to the modal license dialog so that it can show the
            // license state.
            frmLicenseInfomation form = new frmLicenseInfomation(this.expired);
            form.ShowDialog();
        }


        /// <summary>
        /// Runs before each tree selection change. While isSelectedNode is false, one selection
        /// attempt is cancelled and the flag is set again, so only that single attempt is blocked.
        /// After that, when the field f holds a hot-area or select-and-place form, its
        /// ClickOutSideBeforeLoad runs before another node loads.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            //edit and select on treenode after creat new group name not working
            if (!isSelectedNode)
            {
                e.Cancel = true;
                isSelectedNode = true;
            }
            if (f != null)
            {
                if (f is frmHotAreaQuestion)
                {
                    ((frmHotAreaQuestion)f).ClickOutSideBeforeLoad();
                }
                else if (f is frmSelectAndPlaceQuestion)
                {
                    ((frmSelectAndPlaceQuestion)f).ClickOutSideBeforeLoad();
                }
            }

            // Clears the search selections that belong to the other tree levels. The root level
            // (0) keeps the exam search selection. Levels 1 and 2 clear all five, including the
            // exam search. This runs even when the selection above was cancelled.
            switch (e.Node.Level)
            {
                case 0:
                    ResetSelectionSearch_MultipleChoice();
                    ResetSelectionSearch_SelectAndPlace();
                    ResetSelectionSearch_HotArea();
                    ResetSelectionSearch_CaseStudy();
                    break;
                case 1:
                    ResetSelectionSearch_Exam();
                    ResetSelectionSearch_MultipleChoice();
                    ResetSelectionSearch_SelectAndPlace();
                    ResetSelectionSearch_HotArea();
                    ResetSelectionSearch_CaseStudy();
                    break;
                case 2:
                    ResetSelectionSearch_Exam();
                    ResetSelectionSearch_MultipleChoice();
                    ResetSelectionSearch_SelectAndPlace();
                    ResetSelectionSearch_HotArea();
                    ResetSelectionSearch_CaseStudy();
                    break;
            }
        }

        #endregion

        #region Toolbar

        /// <summary>
        /// Applies the chosen point size to the selected text. It only acts when lastControl is a
        /// RichTextBox or an AutoHeightRichTextBox. It does nothing while isSelect is true, which
        /// is set on Leave and cleared on Click, so index changes made while the combo box is not
        /// being used are ignored.
        /// </summary>
        private void toolStripComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(lastControl is RichTextBox))
            {
                if (!(lastControl is AutoHeightRichTextBox))
                {
                    return;
                }
            }

            if (isSelect) return;

            // Any size change marks the document as unsaved.
            hadSaved = false;

            // A level-2 node is a question, edited in an AutoHeightRichTextBox. After the selected
            // RTF is resized, insertText writes the box's content back under rtbTypeName. At the
            // root level, a plain RichTextBox is resized and nothing is written back. Level-1
            // nodes are left unchanged.
            if (treeView1.SelectedNode.Parent != null && treeView1.SelectedNode.Level == 2)
            {
                if (((AutoHeightRichTextBox)lastControl).SelectedText != "")
                {
                    // The selection is changed as RTF so that other formatting survives. For
                    // example, choosing "14pt" passes 14 to convertRtfTextSize.
                    string selectedData = ((AutoHeightRichTextBox)lastControl).SelectedRtf;
                    ((AutoHeightRichTextBox)lastControl).SelectedRtf = convertRtfTextSize(selectedData, float.Parse(toolStripComboBox2.SelectedItem.ToString().Replace("pt", string.Empty)));
                }

                insertText(lastControl, rtbTypeName);
            }
            else if (treeView1.SelectedNode.Level == 0)
            {
                if (((RichTextBox)lastControl).SelectedText != "")
                {
                    string selectedData = ((RichTextBox)lastControl).SelectedRtf;
                    ((RichTextBox)lastControl).SelectedRtf = convertRtfTextSize(selectedData, float.Parse(toolStripComboBox2.SelectedItem.ToString().Replace("pt", string.Empty)));
                }
            }
        }

        private void toolStripComboBox2_Click(object sender, EventArgs e)
        {
            // Clicking the combo box allows the next SelectedIndexChanged to take effect.
            isSelect = false;
        }

        #endregion

        #region Menu Help

        private void aboutQuateRenDesignerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clickOutControl();
            frmAbout form = new frmAbout();
            form.ShowDialog();
        }

        #endregion

        #region Toolbar

        private void toolStripComboBox2_Leave(object sender, EventArgs e)
        {
            // Leaving the size combo box blocks size changes again until it is clicked.
            isSelect = true;
        }
        private void toolStripComboBox1_Leave(object sender, EventArgs e)
        {
            // Leaving the other combo box sets the same shared isSelect flag that gates size
            // changes.
            isSelect = true;
        }

        #endregion

        #region Menu Help

        private void contentsToolStripMenuItem_Click(object sender, EventArgs eventArgs)
        {
            clickOutControl();
            // The help file is looked up under the user's roaming application-data folder. When
            // the file is missing, nothing is shown.
            string helpFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ValvaRel\Help.chm");

            if (File.Exists(helpFilePath))
            {
                Help.ShowHelp(this, helpFilePath);
            }
        }

        #endregion 

        #region Menu Font Convert

        /// <summary>
        /// Maps a point size to its index in the size combo box: 8→0, 9→1, 10→2, 11→3, 12→4 and
        /// 14→5. Any other size, such as 13, falls back to 2, the 10pt slot.
        /// </summary>
        int convertSizeToIndex(float size)
        {
            if (size == 8) return 0;
            if (size == 9) return 1;
            if (size == 10) return 2;
            if (size == 11) return 3;
            if (size == 12) return 4;
            if (size == 14) return 5;
            return 2;
        }

        #endregion

        #region Menu File

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
        }

        #endregion

        #region export name tab exam


        /// <summary>
        /// Exports the exam as one RTF document built in a hidden RichTextBox. It writes the title,
        /// then the metadata lines, the description and the section list. Next come a page break
        /// and every question from every child exam, each with its answers, section and
        /// explanation. The save dialog appears only when ChildExams is not null. The box is
        /// disposed at the end whether or not anything was saved.
        /// </summary>
        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            RichTextBox rtb = new RichTextBox();
            // The counter runs across all child exams, so questions are numbered Q1 to Qn through
            // the whole exam rather than restarting in each group.
            int numberQuestion = 0;

            //title
            if (exam.Title != "")
            {
                rtb.AppendText(exam.Title);
                // Each styled piece is appended and then selected by its length counted back from
                // the end. Here that selects just the title text so it can be centered and made
                // bold.
                rtb.Select(rtb.TextLength - (exam.Title).Length, (exam.Title).Length);
                convertRtfTextSize(rtb.SelectedRtf, 14);
                rtb.SelectionAlignment = HorizontalAlignment.Center;
                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Bold);
                rtb.AppendText("\n");
            }

            // Every metadata line uses the same pattern: the label is underlined and
            // right-aligned, then ": value" is appended and set to Regular. Without that reset,
            // the label's underline would carry into the value. Empty strings and zero numbers
            // count as unset and are skipped.
            if (exam.Number != "")
            {
                string tmpNumber = "Number";
                int tmpNumberLength = tmpNumber.Length;

                rtb.AppendText("\n" + tmpNumber);
                rtb.Select(rtb.TextLength - tmpNumberLength, tmpNumberLength);
                rtb.SelectionAlignment = HorizontalAlignment.Right;
                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Underline);

                string tmpNumberA = ": " + exam.Number;
                rtb.AppendText(tmpNumberA);
                rtb.Select(rtb.TextLength - tmpNumberA.Length, tmpNumberA.Length);
                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Regular);
            }

            // A passing score of 0 is treated as not set, so no line is written for it.
            if (exam.PassingScore != 0)
            {
                string tmpPassingScore = "Passing Score";
                int tmpPassingScoreLength = tmpPassingScore.Length;

                rtb.AppendText("\n" + tmpPassingScore);
                rtb.Select(rtb.TextLength - tmpPassingScoreLength, tmpPassingScoreLength);
                rtb.SelectionAlignment = HorizontalAlignment.Right;
                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Underline);

                string tmpPassingScoreA = ": " + exam.PassingScore.ToString();
                rtb.AppendText(tmpPassingScoreA);
                rtb.Select(rtb.TextLength - tmpPassingScoreA.Length, tmpPassingScoreA.Length);
                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Regular);
            }

            if (exam.TimeLimit != 0)
            {
                string tmpTimeLimit = "Time Limit";
                int tmpTimeLimitLength = tmpTimeLimit.Length;

                rtb.AppendText("\n" + tmpTimeLimit);
                rtb.Select(rtb.TextLength - tmpTimeLimitLength, tmpTimeLimitLength);
                rtb.SelectionAlignment = HorizontalAlignment.Right;
                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Underline);

                string tmpTimeLimitA = ": " + exam.TimeLimit.ToString();
                rtb.AppendText(tmpTimeLimitA);
                rtb.Select(rtb.TextLength - tmpTimeLimitA.Length, tmpTimeLimitA.Length);
                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Regular);
            }

            if (exam.FileVersion != "")
            {
                string tmpFileVersion = "File Version";
                int tmpFileVersionLength = tmpFileVersion.Length;

                rtb.AppendText("\n" + tmpFileVersion);
                rtb.Select(rtb.TextLength - tmpFileVersionLength, tmpFileVersionLength);
                rtb.SelectionAlignment = HorizontalAlignment.Right;
                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Underline);

                string tmpFileVersionA = ": " + exam.FileVersion;
                rtb.AppendText(tmpFileVersionA);
                rtb.Select(rtb.TextLength - tmpFileVersionA.Length, tmpFileVersionA.Length);
                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Regular);
            }

            //description
            if (exam.Description != "")
            {
                // The description is stored as RTF, so it is inserted through SelectedRtf at an
                // empty selection at the end, which keeps its own formatting.
                rtb.AppendText("\n");
                rtb.Select(rtb.TextLength, 0);

                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Bold);
                rtb.SelectionAlignment = HorizontalAlignment.Left;
                rtb.SelectedRtf = exam.Description;
            }

            //Multiple sections
            if (exam.Sections.Count > 0)
            {
                // Writes a bold "Sections" heading, then one numbered line per section. For
                // example, sections ["Networking", "Storage"] become "1. Networking" and "2.
                // Storage".
                string section = "Sections";
                int sectionLength = section.Length;

                rtb.AppendText("\n \n" + section);
                rtb.Select(rtb.TextLength - sectionLength, sectionLength);
                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Bold);
                rtb.SelectionAlignment = HorizontalAlignment.Left;

                rtb.AppendText(":");
                rtb.Select(rtb.TextLength, 0);
                rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Regular);

                for (int i = 0; i < exam.Sections.Count; i++)
                {
                    rtb.AppendText("\n" + (i + 1).ToString() + ". " + exam.Sections[i]);
                    // Only the section name is selected, not its "n. " prefix.
                    rtb.Select(rtb.TextLength - exam.Sections[i].Length, exam.Sections[i].Length);
                    rtb.SelectionFont = new Font(rtb.SelectionFont, FontStyle.Regular);
                }
            }

            //cau hoi
            if (exam.ChildExams != null)
            {
                rtb.Select(rtb.TextLength, 0);
                // The RTF fragment adds a paragraph and a page break, so the questions begin on a
                // new page.
                rtb.SelectedRtf = "{\\rtf1 \\par \\page}";

                foreach (ChildExam childExam in exam.ChildExams)
                {
                    if (childExam.Questions != null)
                    {
                        foreach (BaseQuestion item in childExam.Questions)
                        {
                            //nguyen cau hoi
                            if (rtb.Text != "")
                                rtb.AppendText("\n \n");

                            // The prefix increment runs before concatenation, so the first
                            // question is labelled "Q1".
                            rtb.AppendText("Q" + ++numberQuestion + "\n \n");
                            switch (item.QuestionType)
                            {
                                case BaseQuestion.QuestionTypeEnum.MultipleChoice:
                                    if (item.Question != "")
                                    {
                                        rtb.Select(rtb.TextLength, 0);
                                        // Question text is stored as RTF and is inserted at the
                                        // caret at the end of the document.
                                        rtb.SelectedRtf = item.Question;
                                        rtb.AppendText("\n \n");
                                    }

                                    // Choices is read by index up to NumberOfChoices, so it must
                                    // hold at least that many entries.
                                    int numberChoices = ((MultipleChoiceQuestion)item).NumberOfChoices;
                                    if (numberChoices > 0)
                                    {
                                        for (int i = 0; i < numberChoices; i++)
                                        {
                                            // Each choice is labelled with
                                            // Utils.convertNumberToTextName for its 1-based
                                            // position, followed by the choice's own RTF.
                                            rtb.AppendText(Utils.convertNumberToTextName(i + 1) + ". ");
                                            rtb.Select(rtb.TextLength, 0);
                                            rtb.SelectedRtf = ((MultipleChoiceQuestion)item).Choices[i];
                                            rtb.AppendText("\n \n");
                                        }
                                    }

                                    // Correct answers are joined with " ,". For example, [1, 3]
                                    // becomes label(1) + " ," + label(3). The stored values go
                                    // straight to the label function, while choice labels use i +
                                    // 1, so the two only match when CorrectAnswers holds 1-based
                                    // positions.
                                    if (((MultipleChoiceQuestion)item).CorrectAnswers != null)
                                    {
                                        List<int> correctChoices = ((MultipleChoiceQuestion)item).CorrectAnswers;
                                        if (correctChoices.Count > 0)
                                        {
                                            string correct = "";
                                            for (int i = 0; i < correctChoices.Count; i++)
                                            {
                                                if (i == 0)
                                                    correct += Utils.convertNumberToTextName(correctChoices[i]);
                                                else
                                                    correct += " ," + Utils.convertNumberToTextName(correctChoices[i]);
                                            }
                                            rtb.AppendText("Answer: " + correct + "\n \n");
                                        }
                                    }
                                    break;
                                case BaseQuestion.QuestionTypeEnum.HotArea:
                                    if (item.Question != "")
                                    {
                                        rtb.Select(rtb.TextLength, 0);
                                        rtb.SelectedRtf = item.Question;
                                        rtb.AppendText("\n \n");
                                    }

                                    // The answer image is stored as a base64 string. It is
                                    // decoded, placed on the system clipboard (replacing what was
                                    // there) and inserted by insertImageToRtb at the caret, which
                                    // is first moved to the end.
                                    if (((HotAreaQuestion)item).CorrectImageAnswer != "")
                                    {
                                        string correctImg = ((HotAreaQuestion)item).CorrectImageAnswer;
                                        rtb.AppendText("Correct answer: " + "\n \n");
                                        rtb.Select(rtb.TextLength, 0);
                                        Clipboard.Clear();
                                        Clipboard.SetDataObject(ImageUtils.Base64ToImage(correctImg), true);
                                        insertImageToRtb(rtb);
                                    }
                                    break;
                                // Drag-and-drop questions are stored as SelectAndPlaceQuestion and
                                // are exported the same way as hot-area questions.
                                case BaseQuestion.QuestionTypeEnum.DragAndDrop:
                                    if (item.Question != "")
                                    {
                                        rtb.Select(rtb.TextLength, 0);
                                        rtb.SelectedRtf = item.Question;
                                        rtb.AppendText("\n \n");
                                    }

                                    if (((SelectAndPlaceQuestion)item).CorrectImageAnswer != "")
                                    {
                                        string correctImg = ((SelectAndPlaceQuestion)item).CorrectImageAnswer;
                                        rtb.AppendText("Correct answer: " + "\n \n");
                                        rtb.Select(rtb.TextLength, 0);
                                        Clipboard.Clear();
                                        Clipboard.SetDataObject(ImageUtils.Base64ToImage(correctImg), true);
                                        insertImageToRtb(rtb);
                                    }
                                    break;
                            }

                            // The section name is written after the answers, only when it is set.
                            if(item.Section!=null)
                                rtb.AppendText("\n Section: " + item.Section);

                            // The explanation is RTF and follows a plain "Explanation:" label.
                            if (item.ExplanationReference != "")
                            {
                                rtb.AppendText("\n \n" + "Explanation:");
                                rtb.Select(rtb.TextLength, 0);
                                rtb.SelectedRtf = item.ExplanationReference;
                            }
                        }
                    }

                }

                // Cancelling the dialog discards the built document.
                using (SaveFileDialog sv = new SaveFileDialog())
                {
                    sv.Filter = "RTF Files|*.rtf";
                    if (sv.ShowDialog() == DialogResult.OK)
                        rtb.SaveFile(sv.FileName);
                }
            }
            rtb.Dispose();
        }

        #endregion

        #region Menu view

        private void toolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clickOutControl();
        }

        private void statusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clickOutControl();
        }

        #endregion

        #region Tree


        /// <summary>
        /// Blocks renaming of root nodes. For any other node, it sets editGroupName and disables
        /// copy, paste and both delete items. These stay disabled until AfterLabelEdit finishes or
        /// cancels the edit.
        /// </summary>
        private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Parent != null)
                {
                    editGroupName = true;
                    copyToolStripMenuItem.Enabled = false;
                    pasteToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem1.Enabled = false;
                    deleteToolStripMenuItem.Enabled = false;
                }
                else
                {
                    MessageBox.Show("No tree node selected or selected node is a root node.\n" + "Editing of root nodes is not allowed.",
                    "Invalid selection");
                    e.CancelEdit = true;
                }
            }
        }
        /// <summary>
        /// Checks the new label and applies it. A null Label means the edit ended without a new
        /// value, so the menu items are re-enabled and nothing else changes. An empty label, a
        /// label with one of the listed characters, or any node not at level 1 is rejected: the
        /// edit is cancelled and BeginEdit reopens it, so the menu items stay disabled.
        /// </summary>
        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (e.Label != null)
                {
                    if (e.Label.Length > 0)
                    {
                        // The rejected characters are the ones Windows forbids in file names.
                        if (e.Label.IndexOfAny(new char[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|' }) == -1)
                        {
                            if (treeView1.SelectedNode.Level == 1)
                            {
                                // The node's Index is used directly as a position in ChildExams,
                                // so level-1 nodes must stay in the same order as that list.
                                exam.ChildExams[treeView1.SelectedNode.Index].Name = e.Label;
                                // EndEdit(false) commits the label, and the menu items disabled
                                // when editing began are turned back on.
                                e.Node.EndEdit(false);
                                editGroupName = false;
                                this.copyToolStripMenuItem.Enabled = true;
                                this.pasteToolStripMenuItem.Enabled = true;
                                this.deleteToolStripMenuItem1.Enabled = true;
                                this.deleteToolStripMenuItem.Enabled = true;
                            }
                            else
                            {
                                e.CancelEdit = true;
                                MessageBox.Show("Question name not edited!", "Node Label Edit");
                                e.Node.BeginEdit();
                            }
                        }
                        else
                        {
                            e.CancelEdit = true;
                            MessageBox.Show("Invalid tree node label.\n" +
                               "The invalid characters are: '/', '\\', ':', '*', '?', '\"', '<', '>', '|'", "Node Label Edit");
                            e.Node.BeginEdit();
                        }
                    }
                    else
                    {
                        e.CancelEdit = true;
                        MessageBox.Show("Invalid tree node label.\nThe label cannot be blank", "Node Label Edit");
                        e.Node.BeginEdit();
                    }
                }
                else
                {
                    editGroupName = false;
                    this.copyToolStripMenuItem.Enabled = true;
                    this.pasteToolStripMenuItem.Enabled = true;
                    this.deleteToolStripMenuItem1.Enabled = true;
                    this.deleteToolStripMenuItem.Enabled = true;
                }
            }
        }

        #endregion

        #region Print

        private void printDocument1_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            Console.WriteLine("END PRINTTTTTTTTTTTTTTTTTTTT");
        }
        #endregion

        #region Xử lý phím tắc

        /// <summary>
        /// On Up or Down, the node that will be selected next is worked out from the current node's
        /// next or previous sibling. The multi-select list is reset to that node when it is a
        /// question (level 2) and emptied otherwise. BeginUpdate and EndUpdate wrap the recolouring
        /// so the tree repaints once.
        /// </summary>
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                treeView1.BeginUpdate();
                //handle key down multiple select
                TreeNode node = treeView1.SelectedNode;
                if (node != null && node.Parent != null)
                {

                    if (e.KeyCode == Keys.Down)
                    {
                        // NextNode and PrevNode return only siblings, so at the last question Down
                        // gives null and the list is cleared.
                        firstNode = node.NextNode;
                    }
                    else
                    {
                        firstNode = node.PrevNode;
                    }

                    if (firstNode != null && firstNode.Level == 2)
                    {
                        listSelectedNode.Clear();
                        listSelectedNode.Add(firstNode);
                        listSelectedNode = sortTreeNode(listSelectedNode);
                    }
                    else
                    {
                        listSelectedNode.Clear();
                    }
                }
                // firstNode is a field that is only reassigned when the current node has a parent.
                // At the root it still holds its value from an earlier key press, and that node
                // drives currentParent and the buttons.
                if (firstNode != null)
                {
                    currentParent = firstNode.Parent;
                    showHideButton(firstNode);
                }
                drawColor();
                configButtonNode();
                treeView1.EndUpdate();
            }

            //Cut node
            if (e.KeyCode == Keys.X && ModifierKeys == Keys.Control)
            {
                cutNode();
            }
        }
        #endregion

        #region Event This Form

        /// <summary>
        /// Takes the dropped file paths and passes them to LoadExamAsync. Only exceptions raised
        /// while that call is being started are caught here; they show a message and hide the
        /// loading panel.
        /// </summary>
        private void frmMain_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                LoadExamAsync(files);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error when dropping File. Please try again or contact admin.");
                pnLoading.Visible = false;
            }
        }

        #endregion

        #region Thuoc dinh

        /// <summary>
        /// Reads the identifying metadata of the first dropped file. Any other files are ignored.
        /// Four readers are tried in turn, each one inside the previous one's catch: an
        /// area-encrypted ExamEncryptArea, a decrypted ExamEncrypt, a plain binary Exam, and a
        /// plain binary ExamEncrypt. If the last reader also throws, the exception leaves the
        /// method and faults the returned task. The method contains no await, so it runs to
        /// completion synchronously. It returns 1 for a disallowed extension and 0 otherwise.
        /// </summary>
        private async Task<int> OpenFileWhenDragDrop(string[] files)
        {
            string path = files[0];

            string fileExtension = Path.GetExtension(path);

            // The extension, including its leading dot, must be in extensionAllow. Otherwise the
            // file is rejected before any field is touched.
            if (!extensionAllow.Contains(fileExtension))
            {
                dragdropFileSuccess = false;
                return 1;
            }

            this.filePath = path;
            this.safeFileName = Path.GetFileName(path);

            //Publickey
            publicKeyFile = string.Empty;

            //Exam encrypt:
            fileId = string.Empty;
            fileTitle = string.Empty;
            fileNumber = string.Empty;
            fileFileVersion = string.Empty;
            fileNameExam = string.Empty;
            fileMAC = string.Empty;
            fileSerialDisk = string.Empty;
            fileCreateDate = string.Empty;

            //2.0.0
            create_date_admin = string.Empty;

            try
            {
                // First format: only DataInfo is decrypted, with the level-1 key, to get the
                // metadata. The rest of the content stays in examEncryptString.
                examEncryptString = FileHelper.ReadBinaryAndDecryptToObject_For_ExamEncryptString<ExamEncryptArea>(path);

                isExamEncrypt = true;

                privateKey_ExamEncrypt = string.Empty;

                // A null result still counts as an encrypted, successfully read file, but with
                // every metadata field empty.
                if (examEncryptString != null)
                {
                    ExamEncrypt_DataInfo infarea = FileHelper.GetInfoFromExamEncryptArea(examEncryptString.DataInfo, FileHelper.privateKey_ExamEncrypt_Lv1);
                    publicKeyFile = string.Empty;
                    fileId = infarea.Id;
                    fileTitle = infarea.Title;
                    fileNumber = infarea.Number;
                    fileFileVersion = infarea.FileVersion;
                    fileNameExam = infarea.Name;
                    fileMAC = infarea.MAC;
                    fileSerialDisk = infarea.SerialDisk;
                    fileCreateDate = infarea.CreateDate;

                    //2.0.0
                    create_date_admin = infarea.CreateDate;
                    // Only one of the two encrypted holders is kept set, so later code can tell
                    // which format was read.
                    examEncrypt = null;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    examEncrypt = FileHelper.ReadBinaryAndDecryptToObject<ExamEncrypt>(path);

                    isExamEncrypt = true;

                    privateKey_ExamEncrypt = string.Empty;

                    if (examEncrypt != null)
                    {
                        // This format carries its own public key, which is forwarded to the
                        // license service.
                        publicKeyFile = examEncrypt.PublicKey;
                        fileId = examEncrypt.Id;
                        fileTitle = examEncrypt.Title;
                        fileNumber = examEncrypt.Number;
                        fileFileVersion = examEncrypt.FileVersion;
                        fileNameExam = examEncrypt.Name;
                        fileMAC = examEncrypt.MAC;
                        fileSerialDisk = examEncrypt.SerialDisk;
                        fileCreateDate = examEncrypt.CreateDate;

                        //2.0.0
                        create_date_admin = examEncrypt.CreateDate;
                        examEncryptString = null;
                    }
                }
                catch (Exception exx)
                {
                    try
                    {
                        // Plain exam files are loaded straight into exam. They carry no public key
                        // or creation date, so those fields keep the empty values set above.
                        isExamEncrypt = false;

                        privateKey_ExamEncrypt = string.Empty;

                        exam = FileHelper.ReadFromBinaryFile<Exam>(path);

                        if (exam != null)
                        {
                            fileId = exam.Id;
                            fileTitle = exam.Title;
                            fileNumber = exam.Number;
                            fileFileVersion = exam.FileVersion;
                            fileNameExam = exam.Name;
                            fileMAC = exam.MAC;
                            fileSerialDisk = exam.SerialDisk;
                            examEncrypt = null;
                            examEncryptString = null;
                        }
                    }
                    catch (Exception exxx)
                    {
                        isExamEncrypt = true;

                        privateKey_ExamEncrypt = string.Empty;

                        // The last fallback reads ExamEncrypt without decryption and otherwise
                        // fills the same fields as the second reader.
                        examEncrypt = FileHelper.ReadFromBinaryFile<ExamEncrypt>(path);

                        if (examEncrypt != null)
                        {
                            publicKeyFile = examEncrypt.PublicKey;

                            fileId = examEncrypt.Id;
                            fileTitle = examEncrypt.Title;
                            fileNumber = examEncrypt.Number;
                            fileFileVersion = examEncrypt.FileVersion;
                            fileNameExam = examEncrypt.Name;
                            fileMAC = examEncrypt.MAC;
                            fileSerialDisk = examEncrypt.SerialDisk;
                            fileCreateDate = examEncrypt.CreateDate;

                            //2.0.0
                            create_date_admin = examEncrypt.CreateDate;
                        }
                    }
                }
            }

            // Reached only if one of the readers returned without throwing.
            dragdropFileSuccess = true;

            return 0;
        }

        /// <summary>
        /// Asks the license service whether this machine and license may open the current file. The
        /// request carries the file* metadata, the license string, the MAC address and OS
        /// information derived from it. Success stores the returned private key and returns true. A
        /// null response is treated as status 99: a warning is shown and the method returns false
        /// without offering a new license. Any other failure offers to import a license. After a
        /// successful import, the same request is sent once more. Every failure path ends with
        /// clickOutControl and false.
        /// </summary>
        private bool AccessOpenFile()
        {
            bool isAccessSuccess = true;

            string message = string.Empty;

            string tempMAC = Helper.GetMacAddress();

            int status_value = 0;

            ApiResult res;

            res = Helper.OpenFile(new CheckOpenFile
            {
                FileId = fileId,
                Lisence = Helper.GetLicenseString(Constants.Editor_Type),
                MAC = tempMAC,
                SerialDisk = Helper.Get_OSInfo(tempMAC),
                Title = fileTitle,
                Number = fileNumber,
                FileVersion = fileFileVersion,
                Name = fileNameExam,
                OS = Constants.OS_Type,
                Type = Constants.Editor_Type,
                FileMAC = fileMAC,
                FileSerialDisk = fileSerialDisk,
                PublicKey = publicKeyFile,
                CreateDate = fileCreateDate,
            });

            if (res != null)
            {
                if (!res.result)
                {
                    isAccessSuccess = false;

                    status_value = res.status;

                    // The message text comes from the status code. For statuses 3, 4 and 5 it
                    // contains a placeholder that is filled with num_of_file.
                    message = Utils.GetStatusLicenseOpenFileErrorName(res.status);

                    if (res.status == 3 || res.status == 4 || res.status == 5)
                    {
                        message = string.Format(message, res.num_of_file);
                    }
                }
                else
                {
                    isAccessSuccess = true;
                    // The private key from a successful response is kept for later decryption of
                    // the file content.
                    privateKey_ExamEncrypt = res.private_key;
                }
            }
            else
            {
                isAccessSuccess = false;
                status_value = 99;
                message = Utils.GetStatusLicenseOpenFileErrorName(99);
            }


            if (!isAccessSuccess)
            {
                if (status_value == 99)
                {
                    MessageBox.Show(message, Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    clickOutControl();

                    return false;
                }

                // Only service-reported failures reach this point, because status 99 has already
                // returned.
                var dialog = MessageBox.Show(message + "\n" + "Do you want to import a new License to continue using?", Constants.DesignerTitle, MessageBoxButtons.YesNo);

                if (dialog == DialogResult.Yes)
                {
                    // The retry goes ahead only when the activation dialog does not end with
                    // Cancel.
                    frmActive form = new frmActive();

                    if (form.ShowDialog() == DialogResult.Cancel)
                    {
                        clickOutControl();
                        return false;
                    }

                    // GetLicenseString is called again, so the retry uses the license that was
                    // just imported. Every other field is unchanged.
                    res = Helper.OpenFile(new CheckOpenFile
                    {
                        FileId = fileId,
                        Lisence = Helper.GetLicenseString(Constants.Editor_Type),
                        MAC = tempMAC,
                        SerialDisk = Helper.Get_OSInfo(tempMAC),
                        Title = fileTitle,
                        Number = fileNumber,
                        FileVersion = fileFileVersion,
                        Name = fileNameExam,
                        OS = Constants.OS_Type,
                        Type = Constants.Editor_Type,
                        FileMAC = fileMAC,
                        FileSerialDisk = fileSerialDisk,
                        PublicKey = publicKeyFile,
                        CreateDate = fileCreateDate,
                    });

                    if (res != null)
                    {
                        if (!res.result)
                        {
                            message = Utils.GetStatusLicenseOpenFileErrorName(res.status);

                            if (res.status == 3 || res.status == 4 || res.status == 5)
                            {
                                message = string.Format(message, res.num_of_file);
                            }

                            // The "contact admin" hint is added for every status except 99.
                            MessageBox.Show(message + (99 != res.status ? "\nPlease contact admin or enter new license." : ""), Constants.DesignerTitle, MessageBoxButtons.OK);

                            clickOutControl();

                            return false;
                        }
                        else
                        {
                            privateKey_ExamEncrypt = res.private_key;
                        }
                    }
                    else
                    {
                        message = Utils.GetStatusLicenseOpenFileErrorName(99);

                        MessageBox.Show(message, Constants.DesignerTitle, MessageBoxButtons.OK);

                        clickOutControl();

                        return false;
                    }
                }
                else
                {
                    clickOutControl();
                    return false;
                }
            }

            return isAccessSuccess;
        }

        #endregion

        private void frmMain_DragEnter(object sender, DragEventArgs e)
        {
            // Any dragged data is accepted as a move. Unwanted files are filtered out later by the
            // extension check when the file is read.
            e.Effect = DragDropEffects.Move;
        }

        #region New case studies and new question
        //Tạo 1 question mới
        private void newCaseStudyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the same argument that the context-menu case-study handler passes at the root
            // level.
            creatNewNode(1);
        }
        private void caseStadyBasedExamToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void toolStripStandardExam_Click(object sender, EventArgs e)
        {
            createExam();
        }

        #endregion

        /// <summary>
        /// Adds a standard exam group, whatever level the selected node is on. For the root it
        /// calls creatNewNode(0). For a group (level 1) or a question (level 2), it walks up to the
        /// root and passes that to createNewExamNode, so the new group is always a child of the
        /// root.
        /// </summary>
        private void newExamToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            switch (selectedNode.Level)
            {
                case 0:
                    creatNewNode(0);
                    break;
                case 1:
                    TreeNode tree = selectedNode.Parent;
                    createNewExamNode(tree, 0, 0, "");
                    break;
                case 2:
                    TreeNode tree1 = selectedNode.Parent.Parent;
                    createNewExamNode(tree1, 0, 0, "");
                    break;
            }
        }

        private void newCaseStudyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            switch (selectedNode.Level)
            {
                case 0:
                    creatNewNode(1);
                    break;
                case 1:
                    TreeNode tree = selectedNode.Parent;
                    // Same walk-up as for a new exam, but the group is created with
                    // ExamGroupType.Parent instead of 0.
                    createNewExamNode(tree, 0, Constants.ExamGroupType.Parent, "");
                    break;
                case 2:
                    TreeNode tree1 = selectedNode.Parent.Parent;
                    createNewExamNode(tree1, 0, Constants.ExamGroupType.Parent, "");
                    break;
            }
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItem2_Click_1(object sender, EventArgs e)
        {
            // Opens the license update dialog as a modal window.
            frmUpdateLicense frmUpdateLicense = new frmUpdateLicense();
            frmUpdateLicense.ShowDialog();
        }

        /// <summary>
        /// Shows a preview of the loaded exam for PDF export. getConfig runs first so the preview
        /// gets the current config. With no exam loaded nothing happens. Any exception is reported
        /// with its message.
        /// </summary>
        private void toolExportToPDF_Click(object sender, EventArgs e)
        {
            try
            {
                if (exam != null)
                {
                    clickOutControl();

                    getConfig();

                    var form = new frmPreview(exam, config, 1)
                    {
                        StartPosition = FormStartPosition.CenterParent,
                    };

                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error when exporting to PDF: " + ex.Message, Constants.DesignerTitle, MessageBoxButtons.OK);
            }
        }
    }
}
