/*
 * Edit commands and property grid edits for the exam designer's main form. A PropertyGrid change
 * is written into the exam model, which is found by the selected tree node's position: the parent
 * index picks the child exam and the node index picks the question. Many of these changes are also
 * passed to the open question editor f and to the grid's own object. Cut, copy, paste, delete and
 * select all act on lastControl, the control last used, and paste also checks lastCopyControl,
 * which copy and cut set, to decide how clipboard content is inserted. Images from a dropped file
 * or a bitmap entry are put on the clipboard as bitmaps before they go into a rich text box or a
 * question's background image, and tree nodes go to the node helpers. Most paths that change
 * content end by clearing hadSaved.
 */
using Designer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TaldenexGo_Libs;
using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;
using DataFormats = System.Windows.Forms.DataFormats;
using IDataObject = System.Windows.Forms.IDataObject;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using PropertyValueChangedEventArgs = System.Windows.Forms.PropertyValueChangedEventArgs;
using TreeNode = System.Windows.Forms.TreeNode;

namespace QuateRen
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Writes one PropertyGrid edit back to the selected question, and for some properties also
        /// to the editor form f and the grid object. Changes are dispatched on the descriptor's
        /// property name, and each grid value is cast straight to the type that property uses.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Tree positions double as model indices: the parent node's Index selects the entry in
            // exam.ChildExams and the node's own Index selects the question in it. Parent is read
            // here before any branch, so the selected node must be a question node that has a
            // parent.
            TreeNode sNode = treeView1.SelectedNode;
            int nodeIndex = sNode.Index;
            int parentIndex = sNode.Parent.Index;
            string name = e.ChangedItem.PropertyDescriptor.Name;
            // With more than one node selected, only Complexity and Section are applied. Each
            // selected node's Index is used under currentParent rather than under the clicked
            // node's parent, and the method returns before the per-type handling and before
            // hadSaved is cleared.
            if (listSelectedNode != null && listSelectedNode.Count > 1)
            {
                foreach (TreeNode node in listSelectedNode)
                {
                    if (name == "Complexity")
                    {
                        exam.ChildExams[currentParent.Index].Questions[node.Index].Complexity = (int)e.ChangedItem.Value;
                    }                    
                    if (name == "Section")
                    {
                        exam.ChildExams[currentParent.Index].Questions[node.Index].Section = (string)e.ChangedItem.Value;
                    }
                }
                return;
            }

            // Complexity is shared by every question type, so it is written before the dispatch on
            // QuestionType.
            if (name == "Complexity")
            {
                exam.ChildExams[parentIndex].Questions[nodeIndex].Complexity = (int)e.ChangedItem.Value;
            }
            // Each type branch casts the question and the editor form f to the matching types, so
            // f must be the editor opened for this same question.
            if (exam.ChildExams[parentIndex].Questions[nodeIndex].QuestionType.ToString() == "MultipleChoice")
            {
                // These values are read from the editor on entry. correctAnswers starts as the
                // model's list and is replaced only when the choices shrink or when SingleSelect
                // clears it.
                int numberOfChoices = ((frmMultipleChoiceQuestion)f).NumberOfChoices;
                string currentChoiceType = ((frmMultipleChoiceQuestion)f).ChoiceType;
                List<int> correctAnswers = ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).CorrectAnswers;
                // NumberOfChoices and LastChoiceLetter are two views of one count, so both edits
                // go through the same resize path.
                if (name == "NumberOfChoices" || name == "LastChoiceLetter")
                {
                    // old comes from the editor form, not from the model, and is what the grid
                    // object is reset to when the value is out of range.
                    int old = ((frmMultipleChoiceQuestion)f).NumberOfChoices;
                    int newValue = 0;
                    try
                    {
                        // A letter maps to its position in the alphabet: 'c' becomes 'C' (67), and
                        // 67 - 64 gives 3 choices. A boxed value that is not an int, or a string
                        // that is not exactly one character, throws here, the warning is shown and
                        // the method returns.
                        newValue = name == "NumberOfChoices" ? (int)e.ChangedItem.Value : char.ToUpper(char.Parse(e.ChangedItem.Value.ToString())) - 64;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Please enter character from A to Z or integer from 1 to 26", Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Characters that parse but are not letters are caught here: '5' is 53 and
                    // gives -11, and '[' is 91 and gives 27. Only the grid object ppt is reset, so
                    // the model and the editor keep their previous count.
                    if (newValue > 26 || newValue < 1)
                    {
                        MessageBox.Show(name == "NumberOfChoices" ? "Please enter integer from 1 to 26" : "Please enter character from A to Z", Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ppt.NumberOfChoices = old;
                        ppt.LastChoiceLetter = QuateRen_Core.Utils.Utils.convertNumberToTextName(ppt.NumberOfChoices);
                    }
                    else
                    {
                        // A positive changeValue appends that many blank choices and a negative
                        // one trims the tail. Zero takes the append branch and adds nothing.
                        var changeValue = newValue - old;
                        if (changeValue < 0)
                        {
                            // Shrinking keeps the first newValue choices and only the
                            // correct-answer indices below newValue. For example, five choices
                            // with answers {1, 4} shrunk to 3 keep choices 0 to 2 and answers {1}.
                            List<string> choices = ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).Choices;
                            List<string> newChoices = new List<string>();
                            for (int i = 0; i < newValue; i++)
                            {
                                newChoices.Add(choices[i]);
                            }
                            ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).Choices = newChoices;
                            List<int> tmp = ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).CorrectAnswers;
                            List<int> newAnswers = new List<int>();
                            // A null or empty answer list leaves newAnswers empty, so after a
                            // shrink the model holds an empty list, not null.
                            if (tmp != null && tmp.Count > 0)
                            {
                                for (int i = 0; i < newValue; i++)
                                {
                                    if (tmp.Contains(i))
                                    {
                                        newAnswers.Add(i);
                                    }
                                }
                            }
                            // The local list is updated as well because updateChoiceList receives
                            // it below. When the count grows, it is still the model's original
                            // list.
                            correctAnswers = newAnswers;
                            ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).CorrectAnswers = newAnswers;
                        }
                        else
                        {
                            // When the count grows, blank strings are appended to the model's
                            // Choices list in place, and the editor is rebuilt afterwards through
                            // updateChoiceList.
                            for (int i = 0; i < changeValue; i++)
                            {
                                ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).Choices.Add("");
                            }
                        }
                        ((frmMultipleChoiceQuestion)f).updateChoiceList(0, newValue, currentChoiceType, correctAnswers);
                        ((frmMultipleChoiceQuestion)f).NumberOfChoices = newValue;
                        ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).NumberOfChoices = newValue;
                        ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).LastChoiceLetter = QuateRen_Core.Utils.Utils.convertNumberToTextName(newValue);
                        // The editor, the model and the grid object all get the new count and the
                        // letter convertNumberToTextName gives for it, which keeps the three in
                        // step. The grid object is then assigned to SelectedObject again.
                        ppt.NumberOfChoices = newValue;
                        ppt.LastChoiceLetter = QuateRen_Core.Utils.Utils.convertNumberToTextName(newValue);
                        propertyGrid1.SelectedObject = ppt;
                        // Mono ignores the same object set again; Refresh makes the grid read it.
                        propertyGrid1.Refresh();
                    }
                }
                // Switching to SingleSelect discards every correct answer, both in the model and
                // in the list passed to the editor, while other answer types keep the current
                // list. The enum is parsed from the value's string, so the displayed name must
                // match an AnswerTypeEnum member.
                if (name == "AnswerType")
                {
                    if (e.ChangedItem.Value.ToString() == "SingleSelect")
                    {
                        correctAnswers = new List<int>();
                        ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).CorrectAnswers = correctAnswers;
                    }
                    ((frmMultipleChoiceQuestion)f).updateChoiceList(1, numberOfChoices, e.ChangedItem.Value.ToString(), correctAnswers);
                    ((frmMultipleChoiceQuestion)f).ChoiceType = e.ChangedItem.Value.ToString();
                    ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).AnswerType =
                        (QuateRen_Core.Models.MultipleChoiceQuestion.AnswerTypeEnum)Enum.Parse(typeof(QuateRen_Core.Models.MultipleChoiceQuestion.AnswerTypeEnum), e.ChangedItem.Value.ToString());
                }
                // Shuffling and Section are plain copies into the model and need no editor update.
                if (name == "AllowShuffleChoices")
                {
                    ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).AllowShuffleChoices = (bool)e.ChangedItem.Value;
                }
                if (name == "Section")
                {
                    ((QuateRen_Core.Models.MultipleChoiceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).Section = (string)e.ChangedItem.Value;
                }
            }
            else if (exam.ChildExams[parentIndex].Questions[nodeIndex].QuestionType.ToString() == "HotArea")
            {
                // The grid shows a text placeholder for the image, and picking the "(Image)" value
                // opens frmLoadImage with the stored image string. Inside this block the local f
                // is the dialog and this.f is the question editor.
                if (name == "BackgroundImage")
                {
                    if (e.ChangedItem.Value.ToString() == "(Image)")
                    {
                        string file = ((QuateRen_Core.Models.HotAreaQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).BackgroundImage == null ? null : ((QuateRen_Core.Models.HotAreaQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).BackgroundImage;
                        frmLoadImage f = new frmLoadImage(file);
                        // On OK the dialog's file string is stored in the model and decoded by
                        // ImageUtils.Base64ToImage for the editor. On cancel the stored image
                        // stays as it was.
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            ((QuateRen_Core.Models.HotAreaQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).BackgroundImage = f.file;
                            ((frmHotAreaQuestion)this.f).setImage(QuateRen_Core.Utils.ImageUtils.Base64ToImage(f.file), true);
                            file = f.file;
                        }
                        // The placeholder written back ends with a space, so it does not equal the
                        // "(Image)" string that opens the dialog. "(Empty) " is shown when no
                        // image was stored or chosen.
                        hotAreaPpt.BackgroundImage = file == null ? "(Empty) " : "(Image) ";
                        propertyGrid1.SelectedObject = hotAreaPpt;
                    }

                }
                if (name == "Section")
                {
                    ((QuateRen_Core.Models.HotAreaQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).Section = (string)e.ChangedItem.Value;
                }
            }
            else if (exam.ChildExams[parentIndex].Questions[nodeIndex].QuestionType.ToString() == "DragAndDrop")
            {
                // DragAndDrop questions are stored as SelectAndPlaceQuestion. The image handling
                // mirrors the HotArea branch but updates selectPpt.
                if (name == "BackgroundImage")
                {
                    if (e.ChangedItem.Value.ToString() == "(Image)")
                    {
                        string file = ((QuateRen_Core.Models.SelectAndPlaceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).BackgroundImage == null ? null : ((QuateRen_Core.Models.SelectAndPlaceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).BackgroundImage;
                        frmLoadImage f = new frmLoadImage(file);
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            ((QuateRen_Core.Models.SelectAndPlaceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).BackgroundImage = f.file;
                            ((frmSelectAndPlaceQuestion)this.f).setImage(QuateRen_Core.Utils.ImageUtils.Base64ToImage(f.file), true);
                            file = f.file;
                        }
                        selectPpt.BackgroundImage = file == null ? "(Empty) " : "(Image) ";
                        propertyGrid1.SelectedObject = selectPpt;
                    }

                }
                // The new DragType is parsed by enum name, and the editor's resetAnswer is called
                // with the same name.
                if (name == "DragType")
                {
                    ((QuateRen_Core.Models.SelectAndPlaceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).DragType =
                        (QuateRen_Core.Models.SelectAndPlaceQuestion.DragTypeEnum)Enum.Parse(typeof(QuateRen_Core.Models.SelectAndPlaceQuestion.DragTypeEnum), e.ChangedItem.Value.ToString());
                    ((frmSelectAndPlaceQuestion)this.f).resetAnswer(e.ChangedItem.Value.ToString());
                }
                // The group index goes both to the model and to the editor through setGroup.
                if (name == "GroupIndex")
                {
                    ((QuateRen_Core.Models.SelectAndPlaceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).GroupIndex = (int)e.ChangedItem.Value;
                    ((frmSelectAndPlaceQuestion)this.f).setGroup((int)e.ChangedItem.Value);
                }
                if (name == "Section")
                {
                    ((QuateRen_Core.Models.SelectAndPlaceQuestion)exam.ChildExams[parentIndex].Questions[nodeIndex]).Section = (string)e.ChangedItem.Value;
                }
            }
            // Every single-selection edit reaches this line, including out-of-range counts and
            // canceled image dialogs. Only a count that fails to parse returns before it.
            hadSaved = false;
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enables paste, cut, copy and delete according to the last focused control and the
        /// clipboard contents. toolStripButton7 always follows the paste item's state.
        /// </summary>
        private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // && binds tighter than ||, so paste is enabled for clipboard text when a TextBox or
            // AutoHeightTextBox was last used, or for a TreeView when listCopyNode holds nodes.
            if (Clipboard.ContainsText() && (this.lastControl is TextBox || this.lastControl is AutoHeightTextBox) || listCopyNode.Count > 0 && this.lastControl is TreeView)
            {
                this.pasteToolStripMenuItem.Enabled = true;
                this.toolStripButton7.Enabled = true;
            }
            else
            {
                this.pasteToolStripMenuItem.Enabled = false;
                this.toolStripButton7.Enabled = false;
            }
            // The rich text and picture box checks run after the first test and override its
            // result: for them, any clipboard data object enables paste.
            if (this.lastControl is RichTextBox || this.lastControl is AutoHeightRichTextBox)
            {
                if (Clipboard.GetDataObject() != null)
                {
                    this.pasteToolStripMenuItem.Enabled = true;
                    this.toolStripButton7.Enabled = true;
                }
                else
                {
                    this.pasteToolStripMenuItem.Enabled = false;
                    this.toolStripButton7.Enabled = false;
                }
            }
            if (lastControl is PictureBox)
            {
                if (Clipboard.GetDataObject() != null)
                {
                    this.pasteToolStripMenuItem.Enabled = true;
                    this.toolStripButton7.Enabled = true;
                }
                else
                {
                    this.pasteToolStripMenuItem.Enabled = false;
                    this.toolStripButton7.Enabled = false;
                }
            }
            // Copy and delete need a non-empty text selection in the focused text control, or a
            // selected node when the tree was last used. The type tests run in order, so the first
            // type that matches decides.
            if (this.lastControl is TextBox && ((TextBox)lastControl).SelectedText != string.Empty)
            {
                copyToolStripMenuItem.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;
            }
            else if (this.lastControl is RichTextBox && ((RichTextBox)lastControl).SelectedText != string.Empty)
            {
                copyToolStripMenuItem.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;
            }
            else if (this.lastControl is AutoHeightTextBox && ((AutoHeightTextBox)lastControl).SelectedText != string.Empty)
            {
                copyToolStripMenuItem.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;
            }
            else if (this.lastControl is AutoHeightRichTextBox && ((AutoHeightRichTextBox)lastControl).SelectedText != string.Empty)
            {
                copyToolStripMenuItem.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;
            }
            else if (this.lastControl is TreeView && treeView1.SelectedNode != null)
            {
                copyToolStripMenuItem.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;
            }
            else
            {
                copyToolStripMenuItem.Enabled = false;
                deleteToolStripMenuItem.Enabled = false;
            }
            // Cut has no test of its own and always follows copy.
            cutToolStripMenuItem.Enabled = copyToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// A click makes the tree the edit target only when a node is selected. Otherwise
        /// lastControl keeps the previous control.
        /// </summary>
        private void treeView1_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                lastControl = treeView1;
            }
        }
        /// <summary>
        /// Builds a new exam with fixed defaults, one child exam named "Exam A" and one empty
        /// multiple choice question with complexity 5. The local exam hides the field of the same
        /// name and is only returned, so the caller decides where it is stored, and hadSaved is
        /// cleared in any case.
        /// </summary>
        private QuateRen_Core.Models.Exam createExamObject()
        {
            QuateRen_Core.Models.Exam exam = new QuateRen_Core.Models.Exam();

            exam.Title = "Untitled Exam";
            exam.Name = generateExamName();
            exam.Number = "000-000";
            exam.ExamType = "Standard Exam";
            exam.FileVersion = "1.0";
            exam.PassingScore = 800;
            exam.TimeLimit = 120;
            exam.IsShowDescription = true;
            exam.Sections = new List<string>();

            List<QuateRen_Core.Models.ChildExam> listChildExam = new List<QuateRen_Core.Models.ChildExam>();

            QuateRen_Core.Models.ChildExam childExam = new QuateRen_Core.Models.ChildExam();
            childExam.Name = "Exam A";
            List<QuateRen_Core.Models.BaseQuestion> listQuestion = new List<QuateRen_Core.Models.BaseQuestion>();
            QuateRen_Core.Models.MultipleChoiceQuestion question = new QuateRen_Core.Models.MultipleChoiceQuestion();
            List<string> choices = new List<string>();
            // The choice list is sized from the question's default NumberOfChoices, so Choices and
            // the count agree from the start.
            for (int i = 0; i < question.NumberOfChoices; i++)
            {
                choices.Add("");
            }
            question.Choices = choices;
            question.QuestionType = QuateRen_Core.Models.BaseQuestion.QuestionTypeEnum.MultipleChoice;
            question.Complexity = 5;
            listQuestion.Add(question);
            childExam.Questions = listQuestion;
            listChildExam.Add(childExam);

            exam.ChildExams = listChildExam;
            hadSaved = false;
            return exam;
        }
        /// <summary>
        /// clickOutControl runs first, as it does in delete, cut and paste. Only the four text
        /// control types respond, so a focused tree or picture box selects nothing.
        /// </summary>
        private void selectAll()
        {
            clickOutControl();
            if (this.lastControl is TextBox)
            {
                ((TextBox)this.lastControl).SelectAll();
            }
            else if (this.lastControl is RichTextBox)
            {
                ((RichTextBox)this.lastControl).SelectAll();
            }
            else if (this.lastControl is AutoHeightTextBox)
            {
                ((AutoHeightTextBox)this.lastControl).SelectAll();
            }
            else if (this.lastControl is AutoHeightRichTextBox)
            {
                ((AutoHeightRichTextBox)this.lastControl).SelectAll();
            }
        }

        /// <summary>
        /// Acts like the Delete key on the last focused text control, and removes nodes when the
        /// tree was last used.
        /// </summary>
        private void delete()
        {
            clickOutControl();
            if (this.lastControl is TextBox)
            {
                TextBox d = (TextBox)this.lastControl;
                // Take the text "abcd". A caret at 1 with nothing selected removes "b" and leaves
                // the caret at 1. A selection from 1 of length 2 leaves "ad". A caret at 4, the
                // end, returns with no change and without clearing hadSaved.
                int selectionBefore = d.SelectionStart;
                if (d.SelectionStart >= 0 && d.SelectionLength == 0)
                {
                    if (d.SelectionStart != d.Text.Length && d.SelectionLength == 0)
                    {
                        d.Select(d.SelectionStart, 1);
                        d.SelectedText = "";
                    }
                    else
                    {
                        return;
                    }
                }
                // With a selection, this line removes it. After the single-character branch the
                // selection is already empty, so the text stays as it is, and restoring
                // selectionBefore puts the caret back where it was.
                d.SelectedText = "";
                d.SelectionStart = selectionBefore;
            }
            else if (this.lastControl is RichTextBox)
            {
                // The RichTextBox and both AutoHeight branches repeat the TextBox steps on their
                // own types.
                RichTextBox rtb = (RichTextBox)this.lastControl;
                int selectionBefore = rtb.SelectionStart;
                if (rtb.SelectionStart >= 0 && rtb.SelectionLength == 0)
                {
                    if (rtb.SelectionStart != rtb.Text.Length && rtb.SelectionLength == 0)
                    {
                        rtb.Select(rtb.SelectionStart, 1);
                        rtb.SelectedText = "";
                    }
                    else
                    {
                        return;
                    }
                }
                rtb.SelectedText = "";
                rtb.SelectionStart = selectionBefore;
            }
            else if (this.lastControl is AutoHeightTextBox)
            {
                AutoHeightTextBox d = (AutoHeightTextBox)this.lastControl;
                int selectionBefore = d.SelectionStart;
                if (d.SelectionStart >= 0 && d.SelectionLength == 0)
                {
                    if (d.SelectionStart != d.Text.Length && d.SelectionLength == 0)
                    {
                        d.Select(d.SelectionStart, 1);
                        d.SelectedText = "";
                    }
                    else
                    {
                        return;
                    }
                }
                d.SelectedText = "";
                d.SelectionStart = selectionBefore;
            }
            else if (this.lastControl is AutoHeightRichTextBox)
            {
                AutoHeightRichTextBox rtb = (AutoHeightRichTextBox)this.lastControl;
                int selectionBefore = rtb.SelectionStart;
                if (rtb.SelectionStart >= 0 && rtb.SelectionLength == 0)
                {
                    if (rtb.SelectionStart != rtb.Text.Length && rtb.SelectionLength == 0)
                    {
                        rtb.Select(rtb.SelectionStart, 1);
                        rtb.SelectedText = "";
                    }
                    else
                    {
                        return;
                    }
                }
                rtb.SelectedText = "";
                rtb.SelectionStart = selectionBefore;
            }
            else if (this.lastControl is TreeView)
            {
                // Tree deletion acts on the whole multi-selection in listSelectedNode, not only on
                // SelectedNode.
                deleteNode(listSelectedNode);
            }
            hadSaved = false;
        }
        /// <summary>
        /// Copy neither calls clickOutControl nor clears hadSaved. It records lastCopyControl for
        /// paste, clears cloneNode, and empties the clipboard before any branch runs, so copying
        /// with nothing selected in a rich text box leaves the clipboard empty.
        /// </summary>
        private void copy()
        {
            lastCopyControl = this.lastControl;
            cloneNode = null;
            Clipboard.Clear();
            if (this.lastControl is TextBox)
            {
                Clipboard.SetText(((TextBox)this.lastControl).SelectedText);
                return;
            }
            if (this.lastControl is RichTextBox)
            {
                RichTextBox rtb = (RichTextBox)this.lastControl;
                // An embedded object selection has no text, so it is tested before the empty-text
                // check. RichTextBox.Copy keeps the rich format on the clipboard.
                if (rtb.SelectionType == RichTextBoxSelectionTypes.Object)
                {
                    rtb.Copy();
                    return;
                }
                if (rtb.SelectedText == null || rtb.SelectedText == "")
                {
                    return;
                }
                rtb.Copy();
                return;
            }
            if (this.lastControl is AutoHeightTextBox)
            {
                Clipboard.SetText(((AutoHeightTextBox)this.lastControl).SelectedText);
                return;
            }
            if (this.lastControl is AutoHeightRichTextBox)
            {
                AutoHeightRichTextBox rtb = (AutoHeightRichTextBox)this.lastControl;
                if (rtb.SelectionType == RichTextBoxSelectionTypes.Object)
                {
                    rtb.Copy();
                    return;
                }
                if (rtb.SelectedText == null || rtb.SelectedText == "")
                {
                    return;
                }
                rtb.Copy();
                return;
            }
            // A tree copy does not use the clipboard here: copyNode handles the nodes, and
            // configButtonNode runs after it.
            if (this.lastControl is TreeView)
            {
                copyNode();
                configButtonNode();
            }
        }

        /// <summary>
        /// Pastes into the last focused control. While a group name is being edited, the clipboard
        /// text becomes the node's label instead.
        /// </summary>
        private void paste()
        {
            if (editGroupName)
            {
                try
                {
                    TreeNode node = treeView1.SelectedNode;
                    string label = Clipboard.GetText(TextDataFormat.Text);
                    // The label is rejected if it contains any of the characters listed in the
                    // message. Both outcomes end the edit mode and re-enable copy, paste and both
                    // delete items. Any exception is swallowed, and the method returns either way.
                    if (label.IndexOfAny(new char[] { '/', '\\', ':', '*', '?', '\"', '<', '>', '|' }) == -1)
                    {
                        node.Text = label;
                        editGroupName = false;
                        copyToolStripMenuItem.Enabled = true;
                        pasteToolStripMenuItem.Enabled = true;
                        deleteToolStripMenuItem1.Enabled = true;
                        deleteToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        node.EndEdit(false);
                        editGroupName = false;
                        copyToolStripMenuItem.Enabled = true;
                        pasteToolStripMenuItem.Enabled = true;
                        deleteToolStripMenuItem1.Enabled = true;
                        deleteToolStripMenuItem.Enabled = true;
                        MessageBox.Show("Invalid tree node label.\nThe invalid characters are: '/', '\\', ':', '*', '?', '\"', '<', '>', '|'", "Node Label Edit");
                    }
                }
                catch (Exception)
                {

                }
                return;
            }
            clickOutControl();
            bool ishas = true;
            // The first pass handles content copied from a text box, or clipboard text while a
            // text box has focus. ishas records whether this pass pasted, and the fallback below
            // runs if it did not.
            if (this.lastCopyControl is TextBox || (this.lastControl is TextBox && Clipboard.ContainsText()))
            {
                if (this.lastControl is TextBox)
                {
                    TextBox t = (TextBox)this.lastControl;
                    // The caret moves past the pasted text: a caret at 3 with "xyz" pasted ends at
                    // 6.
                    int start = t.SelectionStart;
                    t.Paste(Clipboard.GetText());
                    t.SelectionStart = start + Clipboard.GetText().Length;
                }
                else if (this.lastControl is RichTextBox)
                {
                    // Text copied from a TextBox can land in a RichTextBox. If the clipboard holds
                    // no text, it is treated as an image.
                    RichTextBox rtb = (RichTextBox)this.lastControl;
                    if (Clipboard.ContainsText())
                    {
                        rtb.Paste();
                    }
                    else
                    {
                        insertImageToRtb(rtb);
                    }
                }
                else
                {
                    ishas = false;
                }
            }
            else if (this.lastCopyControl is AutoHeightTextBox || (this.lastControl is AutoHeightTextBox && Clipboard.ContainsText()))
            {
                if (this.lastControl is AutoHeightTextBox)
                {
                    AutoHeightTextBox t = (AutoHeightTextBox)this.lastControl;
                    int start = t.SelectionStart;
                    t.Paste(Clipboard.GetText());
                    t.SelectionStart = start + Clipboard.GetText().Length;
                }
                else
                {
                    ishas = false;
                }
            }
            else
            {
                ishas = false;
            }
            // The fallback runs in a fixed order: rich text controls first, then the tree, then
            // images. An image on the clipboard reaches the last branch even when no picture box
            // is involved.
            if (!ishas)
            {
                if (this.lastControl is RichTextBox)
                {
                    // For rich text, clipboard text is pasted as it is. Otherwise insertImageToRtb
                    // tries a dropped file or a bitmap.
                    if (Clipboard.ContainsText() || Clipboard.GetFileDropList() != null)
                    {
                        RichTextBox rtb = (RichTextBox)this.lastControl;
                        if (Clipboard.ContainsText())
                        {
                            rtb.Paste();
                        }
                        else
                        {
                            insertImageToRtb(rtb);
                        }
                    }
                }
                else if (this.lastControl is AutoHeightRichTextBox)
                {
                    if (Clipboard.ContainsText() || Clipboard.GetFileDropList() != null)
                    {
                        AutoHeightRichTextBox rtb = (AutoHeightRichTextBox)this.lastControl;
                        if (Clipboard.ContainsText())
                        {
                            rtb.Paste();
                        }
                        else
                        {
                            insertImageToRtb(rtb);
                        }
                    }
                }
                else if (this.lastCopyControl is TreeView || this.lastControl is TreeView)
                {
                    pasteNode();
                }
                else if (this.lastControl is PictureBox || this.lastCopyControl is PictureBox || Clipboard.ContainsImage())
                {
                    // saveImageToClipboard first turns a dropped file or a System.Drawing.Bitmap
                    // entry into a plain clipboard image, so ContainsImage can see it.
                    saveImageToClipboard();
                    if (Clipboard.ContainsImage())
                    {
                        Image image = Clipboard.GetImage();
                        // The image is stored in the question model as base64, and the question
                        // type to update is chosen by the editor form's Name. The grid object is
                        // then cast to that model type, given the "(Image) " placeholder and
                        // assigned to SelectedObject again.
                        string base64 = QuateRen_Core.Utils.ImageUtils.ConvertImageToBase64(image);
                        if (f.Name == "frmHotAreaQuestion")
                        {
                            ((QuateRen_Core.Models.HotAreaQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).BackgroundImage = base64;
                            ((frmHotAreaQuestion)f).setImage(image, true);
                            QuateRen_Core.Models.HotAreaQuestion spg = (QuateRen_Core.Models.HotAreaQuestion)propertyGrid1.SelectedObject;
                            spg.BackgroundImage = "(Image) ";
                            propertyGrid1.SelectedObject = spg;
                        }
                        if (f.Name == "frmSelectAndPlaceQuestion")
                        {
                            ((QuateRen_Core.Models.SelectAndPlaceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).BackgroundImage = base64;
                            ((frmSelectAndPlaceQuestion)f).setImage(image, true);
                            QuateRen_Core.Models.SelectAndPlaceQuestion spg = (QuateRen_Core.Models.SelectAndPlaceQuestion)propertyGrid1.SelectedObject;
                            spg.BackgroundImage = "(Image) ";
                            propertyGrid1.SelectedObject = spg;
                        }

                    }
                }
            }
            hadSaved = false;
        }
        /// <summary>
        /// Inserts an image into a rich text box by passing it through the clipboard. For a file
        /// drop only the first file is used, and an empty list does nothing.
        /// </summary>
        private void insertImageToRtb(RichTextBox rtb)
        {
            if (Clipboard.ContainsFileDropList())
            {
                StringCollection files = Clipboard.GetFileDropList();
                Bitmap image = null;
                if (files.Count == 0)
                {
                    return;
                }
                // The file is copied into a new Bitmap inside the using block, so the source image
                // is disposed and the copy goes onto the clipboard. SetDataObject with true keeps
                // the data there after the application exits, and it replaces whatever the
                // clipboard held.
                using (Image source = Image.FromFile(files[0]))
                {
                    image = new Bitmap(source);
                }
                Clipboard.SetDataObject(image, true);
                var currentFormatter = DataFormats.GetFormat(DataFormats.Bitmap);
                // The paste happens only if the box accepts the Bitmap format.
                if (rtb.CanPaste(currentFormatter))
                {
                    rtb.Paste(currentFormatter);
                }
            }
            else
            {
                // Without a file drop, the clipboard's System.Drawing.Bitmap entry is used, and
                // data in other formats is ignored.
                IDataObject iData = Clipboard.GetDataObject();
                if (iData.GetDataPresent("System.Drawing.Bitmap"))
                {
                    object o = iData.GetData("System.Drawing.Bitmap");
                    if (o != null)
                    {
                        Image pastedValue = o as Image;
                        if (pastedValue != null)
                        {
                            var bmp = new Bitmap(pastedValue);
                            Clipboard.SetDataObject(bmp, true);
                            var currentFormatter = DataFormats.GetFormat(DataFormats.Bitmap);
                            if (rtb.CanPaste(currentFormatter))
                                rtb.Paste(currentFormatter);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rewrites the clipboard so it holds a plain image, taken from the first dropped file or
        /// from a System.Drawing.Bitmap entry. Anything else leaves the clipboard as it was.
        /// </summary>
        private void saveImageToClipboard()
        {
            if (Clipboard.ContainsFileDropList())
            {
                StringCollection files = Clipboard.GetFileDropList();
                Image image = null;
                if (files.Count == 0)
                {
                    return;
                }
                image = Image.FromFile(files[0]);
                Clipboard.Clear();
                Clipboard.SetImage(image);
            }
            else
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData.GetDataPresent("System.Drawing.Bitmap"))
                {
                    object o = iData.GetData("System.Drawing.Bitmap");
                    if (o != null)
                    {
                        Image pastedValue = o as Image;
                        if (pastedValue != null)
                        {
                            Clipboard.Clear();
                            Clipboard.SetImage(pastedValue);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Cut records the source in lastCopyControl, like copy does, then puts the selected text
        /// on the clipboard and removes it from the control.
        /// </summary>
        private void cut()
        {
            clickOutControl();
            this.lastCopyControl = this.lastControl;
            if (this.lastControl is TextBox)
            {
                TextBox t = (TextBox)this.lastControl;
                Clipboard.SetText(t.SelectedText);
                // The whole Text is rebuilt without the selected range: "hello" with a selection
                // from 1 of length 3 becomes "ho".
                t.Text = t.Text.Remove(t.SelectionStart, t.SelectionLength);
                cloneNode = null;
            }
            else if (this.lastControl is RichTextBox)
            {
                RichTextBox t = (RichTextBox)this.lastControl;
                // TextBoxBase.Cut also writes the selection to the clipboard, replacing the plain
                // text set on the line before.
                Clipboard.SetText(t.SelectedText);
                // Cut removes only the selection, so the rest of the text keeps its formatting.
                t.Cut();
                cloneNode = null;
            }
            else if (this.lastControl is AutoHeightTextBox)
            {
                AutoHeightTextBox t = (AutoHeightTextBox)this.lastControl;
                Clipboard.SetText(t.SelectedText);
                t.Text = t.Text.Remove(t.SelectionStart, t.SelectionLength);
                cloneNode = null;
            }
            else if (this.lastControl is AutoHeightRichTextBox)
            {
                // This branch removes the range through Text, the same way the plain text boxes
                // do.
                AutoHeightRichTextBox t = (AutoHeightRichTextBox)this.lastControl;
                Clipboard.SetText(t.SelectedText);
                t.Text = t.Text.Remove(t.SelectionStart, t.SelectionLength);
                cloneNode = null;
            }
            else if (this.lastControl is TreeView)
            {
                // Tree cuts are left entirely to cutNode, and cloneNode is not cleared in this
                // branch.
                cutNode();
            }
            hadSaved = false;
        }

        /// <summary>
        /// Renumbers the question nodes under a child-exam node after one is removed, naming each
        /// "Question n" plus the suffix generateName returns for its type. The type is read from
        /// the model at the same tree positions, so the model list must already match the tree. For
        /// example, with three questions and the second one removed, the other two become Question
        /// 1 and Question 2.
        /// </summary>
        private void renameQuestionAfterDeleteAChild(TreeNode node)
        {
            int count = 0;
            foreach (TreeNode childNode in node.Nodes)
            {
                string questonType = exam.ChildExams[childNode.Parent.Index].Questions[childNode.Index].QuestionType.ToString();
                childNode.Text = "Question " + (1 + count++) + generateName(questonType);
                // hadSaved is cleared inside the loop, so a node with no children leaves it
                // unchanged.
                hadSaved = false;
            }
        }
    }
}
