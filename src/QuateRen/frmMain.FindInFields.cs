/*
 * Runs the Find steps of the exam designer's main form over one exam. The exam description comes
 * first. Then, for each child exam and each of its questions, the search reads the question text,
 * the multiple-choice answers and the explanation; searching upward walks these parts in reverse.
 * findAction_2 picks the start point from the tree selection and the focused editor, then hands
 * off to findFromQuestion, which calls findDown or findUp; these two recurse one question at a
 * time until a hit is found or they run out of questions. The methods share form state:
 * lastFindIndex (the offset to resume from), lastFindControl (the part that held the last downward
 * hit), rtbShift (either the focused editor or a scratch RichTextBox loaded with stored RTF), the
 * tree selection and the open editor form f. On a hit the question node is selected, buttons and
 * colours are refreshed, and the open form's own find highlights the match; replace() opens or
 * reactivates a single Replace window.
 */
using Designer;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using QuateRen_Core.Models;
using static QuateRen_Core.Models.BaseQuestion;
using static TaldenexGo_Libs.Constants;

namespace QuateRen
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Runs one Find step over the exam. isFindDown picks the direction, and rtbFindType is
        /// passed to every RichTextBox.Find call and compared with oldOption to notice changed
        /// options. The start point comes from selectedNode (level 0 is the exam root, level 1 a
        /// child exam, level 2 a question whose Parent.Index is its child exam) and from whether
        /// lastControl, the last focused control, is a rich text editor. isCreateNewQuestion stays
        /// true during the step and is set back to false on each exit, including the outer catch.
        /// </summary>
        private void findAction_2(string text, RichTextBoxFinds rtbFindType, bool isFindDown)
        {
            try
            {
                isCreateNewQuestion = true;
                // Drops the box left in rtbShift by the previous step before new boxes are
                // assigned below. An editor of the open form (it has a parent) stays.
                if (rtbShift.Parent == null)
                {
                    rtbShift.Dispose();
                }
                // When the options differ from the previous step, the stored not-found state is
                // dropped so the new search can run. A switch to Reverse after a failed search
                // first moves lastFindIndex to the end of the last editor's text, so the upward
                // search covers all of it; a 120-character box gives lastFindIndex 120.
                if (oldOption != rtbFindType)
                {
                    if (rtbFindType == RichTextBoxFinds.Reverse && isNotFound)
                    {
                        if (lastControl is RichTextBox)
                        {
                            lastFindIndex = (lastControl as RichTextBox).Text.Length;
                        }
                        if (lastControl is AutoHeightRichTextBox)
                        {
                            lastFindIndex = (lastControl as AutoHeightRichTextBox).Text.Length;
                        }
                    }
                    isNotFound = false;
                }
                oldOption = rtbFindType;
                // With unchanged options, a search that already ended not found reports the same
                // result again without searching.
                if (isNotFound)
                {
                    showNotFoundMessage(text);
                    isCreateNewQuestion = false;
                    return;
                }
                // No rich text editor had focus, so the start point comes from the tree selection
                // alone.
                if (!(lastControl is AutoHeightRichTextBox) && !(lastControl is RichTextBox))
                {
                    if (!isFindDown)
                    {
                        // At the root, a lastFindIndex below -1, such as -2, leaves nothing above
                        // the start to search.
                        if (selectedNode.Parent == null && selectedNode.Level == 0 && lastFindIndex < -1)
                        {
                            showNotFoundMessage(text);
                            isCreateNewQuestion = false;
                            return;
                        }

                        // The exam description is searched when the selection is the first
                        // question of the first child exam, or the root with lastFindIndex other
                        // than -2; && binds tighter than ||, so the first group needs all four
                        // tests. The description's RTF is loaded into a scratch RichTextBox so its
                        // text can be searched without showing it.
                        if (currentParent != null && currentParent.Level == 1 && currentParent.Index == 0 && selectedNode.Index == 0 ||
                            (selectedNode.Level == 0 && lastFindIndex != -2))
                        {
                            try
                            {
                                rtbShift = new RichTextBox();
                                rtbShift.Rtf = exam.Description;
                            }
                            catch (Exception ex)
                            {
                                {
                                    // Loading stored RTF can throw. The scratch box is then
                                    // disposed and replaced with an empty one, so rtbShift is left
                                    // pointing at a usable box, and the step ends with a message.
                                    rtbShift.Dispose();
                                    if (rtbShift.IsDisposed)
                                    {
                                        rtbShift = new RichTextBox();
                                    }

                                    MessageBox.Show("An error occurred while searching: " + ex.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
                                    isCreateNewQuestion = false;
                                    return;
                                }
                            }
                            // Find(text, 0, end, options) looks only in the range from 0 to end,
                            // so with Reverse it returns the last hit before end. With
                            // lastFindIndex -2 the end is the box's selection start, and
                            // lastFindIndex becomes that position plus the text length. Exceptions
                            // from Find are swallowed and leave index at -1.
                            int index = -1;
                            try
                            {
                                if (lastFindIndex == -2)
                                {
                                    index = rtbShift.Find(text, 0, rtbShift.SelectionStart, rtbFindType);
                                    lastFindIndex = rtbShift.SelectionStart + text.Length;
                                }
                                else
                                {
                                    index = rtbShift.Find(text, 0, lastFindIndex, rtbFindType);
                                }
                            }
                            catch
                            {

                            }

                            // lastFindIndex 0 leaves nothing above the start, so it counts as not
                            // found just like a failed Find.
                            if (index < 0 || lastFindIndex == 0)
                            {
                                showNotFoundMessage(text);
                                isCreateNewQuestion = false;
                                return;
                            }else
                            {
                                // The root node is selected and made the only entry of
                                // listSelectedNode. The exam form f then highlights the hit and
                                // returns the offset to resume from. f must be the frmExam form
                                // here; otherwise the as cast yields null and the call throws into
                                // the outer catch.
                                treeView1.SelectedNode = treeView1.Nodes[0];
                                listSelectedNode.Clear();
                                listSelectedNode.Add(treeView1.SelectedNode);
                                lastFindIndex = (f as frmExam).find(text, lastFindIndex, rtbFindType);
                                rtbShift.Focus();
                            }

                        }
                        else if (selectedNode.Level == 1 || (selectedNode.Level == 0 && selectedNode.Index == 0))
                        {
                            // From a child exam node, the upward search begins at the last
                            // question of the previous child exam; Index 2 starts at child exam 1,
                            // at its final question. For Index 0 the child exam index passed is
                            // -1, which findUp clamps to 0; reachedIndex is clamped here too, so
                            // the question count is read from child exam 0.
                            int reachedIndex = (selectedNode.Index - 1) < 0 ? 0 : selectedNode.Index - 1;
                            int reachedQuestionIndex = exam.ChildExams[reachedIndex].Questions.Count;
                            findFromQuestion(text, selectedNode.Index - 1, reachedQuestionIndex - 1, rtbFindType, isFindDown);
                        }
                        else
                        {
                            // From a question node, the search starts at the question above it,
                            // clamped to the first question; question 3 starts at question 2 of
                            // the same child exam, and question 0 starts at itself.
                            int index = (selectedNode.Index - 1) < 0 ? 0 : selectedNode.Index - 1;
                            findFromQuestion(text, selectedNode.Parent.Index, index, rtbFindType, isFindDown);
                        }
                    }
                    else
                    {
                        // A downward search from the tree reads each part from its start, so the
                        // offset is reset to 0.
                        lastFindIndex = 0;
                        // From the root, the description is searched first from offset 0 with
                        // Find(text, start, options), which reads from start to the end. With no
                        // hit, the search goes on at the first question of the first child exam.
                        if (selectedNode.Level == 0)
                        {
                            try
                            {
                                rtbShift = new RichTextBox();
                                rtbShift.Rtf = exam.Description;
                            }
                            catch (Exception ex)
                            {
                                {
                                    rtbShift.Dispose();
                                    if (rtbShift.IsDisposed)
                                    {
                                        rtbShift = new RichTextBox();
                                    }

                                    MessageBox.Show("An error occurred while searching: " + ex.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
                                    isCreateNewQuestion = false;
                                    return;
                                }
                            }
                            int index = -1;
                            try
                            {
                                if (lastFindIndex == -2)
                                {
                                    index = rtbShift.Find(text, rtbShift.SelectionStart + text.Length, rtbFindType);
                                    lastFindIndex = rtbShift.SelectionStart + text.Length;
                                }
                                else
                                {
                                    index = rtbShift.Find(text, lastFindIndex, rtbFindType);
                                }
                            }
                            catch
                            {

                            }

                            if (index < 0)
                            {
                                findFromQuestion(text, 0, 0, rtbFindType, isFindDown);
                            }
                            else
                            {
                                // The exam editor shows the hit; the next forward search starts
                                // after it.
                                lastFindIndex = (f as frmExam).find(text, lastFindIndex, rtbFindType) + text.Length;
                                rtbShift.Focus();
                            }
                        }
                        else if (selectedNode.Level == 1)
                        {
                            // From a child exam node, the search begins at its first question,
                            // unless the child exam entry is null.
                            if (exam.ChildExams[selectedNode.Index] == null)
                            {
                                showNotFoundMessage(text);
                                isCreateNewQuestion = false;
                                return;
                            }
                            findFromQuestion(text, selectedNode.Index, 0, rtbFindType, isFindDown);
                        }
                        else
                        {
                            // From a question node, the search begins with that question itself.
                            findFromQuestion(text, selectedNode.Parent.Index, selectedNode.Index, rtbFindType, isFindDown);
                        }
                    }
                }
                else
                {
                    // A rich text editor had focus, so the search resumes inside the part being
                    // edited.
                    if (!isFindDown)
                    {
                        if (selectedNode.Level == 0)
                        {
                            try
                            {
                                rtbShift = new RichTextBox();
                                rtbShift.Rtf = exam.Description;
                            }
                            catch (Exception ex)
                            {
                                {
                                    rtbShift.Dispose();
                                    if (rtbShift.IsDisposed)
                                    {
                                        rtbShift = new RichTextBox();
                                    }

                                    MessageBox.Show("An error occurred while searching: " + ex.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
                                    isCreateNewQuestion = false;
                                    return;
                                }
                            }
                            // A negative lastFindIndex is replaced by the scratch box's selection
                            // start plus the text length, so a match starting at that position
                            // still lies inside the range read.
                            lastFindIndex = lastFindIndex >= 0 ? lastFindIndex : rtbShift.SelectionStart + text.Length;
                            int index = -1;
                            try
                            {
                                index = rtbShift.Find(text, 0, lastFindIndex, rtbFindType);
                            }
                            catch
                            {

                            }

                            if (index < 0 || lastFindIndex == 0)
                            {
                                showNotFoundMessage(text);
                                isCreateNewQuestion = false;
                                return;
                            }
                            else
                            {
                                treeView1.SelectedNode = treeView1.Nodes[0];
                                listSelectedNode.Clear();
                                listSelectedNode.Add(treeView1.SelectedNode);
                                lastFindIndex = (f as frmExam).find(text, lastFindIndex, rtbFindType);
                                rtbShift.Focus();
                                isCreateNewQuestion = false;
                                return;
                            }
                           
                        }
                        else if (selectedNode.Level == 2)
                        {
                            findFromQuestion(text, selectedNode.Parent.Index, selectedNode.Index, rtbFindType, isFindDown);
                        }
                    }
                    else
                    {
                        if (selectedNode.Level == 0)
                        {
                            int index;

                            // lastFindIndexTmp keeps the offset from the previous step. With no
                            // earlier offset (0 or less), the focused editor itself is searched
                            // from its caret.
                            int lastFindIndexTmp = lastFindIndex;
                            if(lastFindIndex <= 0)
                            {
                                index = (lastControl as RichTextBox).Find(text, (lastControl as RichTextBox).SelectionStart, rtbFindType);
                            }
                            else
                            {
                                index = (lastControl as RichTextBox).Find(text, lastFindIndexTmp, rtbFindType);
                            }


                            // The description has no new hit when Find fails, when it returns 0
                            // although the start was past 0, or when the hit ends exactly at the
                            // stored offset and so is the match already shown. With offset 15 and
                            // a 3-character text, a hit at 12 is that match. The search then moves
                            // to the first question with lastFindIndex reset to 0.
                            if (index < 0 || index == 0 && lastFindIndexTmp != 0 || (index + text.Length == lastFindIndexTmp))
                            {
                                lastFindIndex = 0;
                                findFromQuestion(text, 0, 0, rtbFindType, isFindDown);
                            }
                            else
                            {
                                // The exam form shows the hit and returns its offset; the next
                                // step starts just after the match.
                                lastFindIndexTmp = (f as frmExam).find(text, lastFindIndexTmp, rtbFindType);
                                rtbShift.Focus();
                                lastFindIndex = lastFindIndexTmp + text.Length;
                            }
                            isCreateNewQuestion = false;
                            return;
                        }
                        else if (selectedNode.Level == 2)
                        {
                            findFromQuestion(text, selectedNode.Parent.Index, selectedNode.Index, rtbFindType, isFindDown);
                        }
                    }

                }
                isCreateNewQuestion = false;
            }catch(Exception e)
            {
                isCreateNewQuestion = false;
                MessageBox.Show("An error occurred while searching: " + e.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
            }
            
        }

        /// <summary>
        /// Routes a question-level search by direction. Both targets take the child exam and
        /// question index to start from and read the shared search state.
        /// </summary>
        private void findFromQuestion(string text, int childExamIndex, int questionIndex, RichTextBoxFinds rtbFindType, bool isFindDown)
        {
            if (isFindDown)
            {
                findDown(text, childExamIndex, questionIndex, rtbFindType, isFindDown);
            }
            else
            {
                findUp(text, childExamIndex, questionIndex, rtbFindType, isFindDown);
            }
        }

        /// <summary>
        /// Searches one question upward and, with no hit, recurses to the question above. It
        /// crosses into the last question of the previous child exam, and finally into the exam
        /// description. Within a question the parts are read explanation first, then the
        /// multiple-choice answers from last to first, then the question text. Each search is
        /// Find(text, 0, end, options), so only text before end is read. questionIndex must be a
        /// valid index into the child exam's question list.
        /// </summary>
        private void findUp(string text, int childExamIndex, int questionIndex, RichTextBoxFinds rtbFindType, bool isFindDown)
        {
            // An index past the last child exam ends the search without a message.
            if (childExamIndex >= exam.ChildExams.Count)
            {
                return;
            }

            // The -1 that findAction_2 passes from the first child exam is clamped here to child
            // exam 0.
            childExamIndex = childExamIndex < 0 ? 0 : childExamIndex;

            if (exam.ChildExams[childExamIndex] == null || exam.ChildExams[childExamIndex].Questions == null)
            {
                showNotFoundMessage(text);
                return;
            }


            var question = exam.ChildExams[childExamIndex].Questions[questionIndex];
            var isFound = false;
            // rtbTextStartLength is the end of the range for the part being resumed. After a
            // question without hits lastFindIndex is -1, so the next question's first part is read
            // to its end.
            var rtbTextStartLength = lastFindIndex;

            // The focused editor is reused only when an offset is stored and the selected node is
            // this very question; otherwise an empty scratch box is used. The cast throws when
            // lastControl is not a RichTextBox, and the method then ends with a message.
            if (rtbTextStartLength >= 0 && selectedNode.Parent.Index == childExamIndex && selectedNode.Index == questionIndex)
            {
                try
                {
                    rtbShift = (RichTextBox)lastControl;
                }
                catch (Exception ex)
                {
                    {
                        if (rtbShift.IsDisposed)
                        {
                            rtbShift = new RichTextBox();
                        }

                        MessageBox.Show("An error occurred while searching: " + ex.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
                        return;
                    }
                }
            }
            else
            {
                rtbShift = new RichTextBox();
            }

            // The explanation is searched when the focused box is a non-empty description or
            // explanation editor, or when this is not the selected question. For the
            // rtbDescription editor the focused box itself is read; for any other box the stored
            // ExplanationReference RTF is loaded into a scratch box.
            if ((rtbShift.Name == "rtbDescription" || rtbShift.Name == "rtbExplain") && rtbShift.Text != "" || (selectedNode.Parent.Index != childExamIndex || selectedNode.Index != questionIndex))
            {
                if (rtbShift.Name != "rtbDescription" || rtbShift.Name == "rtbExplain")
                {
                    try
                    {
                        rtbShift = new RichTextBox();
                        rtbShift.Rtf = question.ExplanationReference;
                    }
                    catch (Exception ex)
                    {
                        {
                            rtbShift.Dispose();
                            if (rtbShift.IsDisposed)
                            {
                                rtbShift = new RichTextBox();
                            }

                            MessageBox.Show("An error occurred while searching: " + ex.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
                            return;
                        }
                    }
                }
                int index = -1;
                try
                {
                    // An offset of -2 is passed as -1, which makes Find read to the end of the
                    // text.
                    index = rtbShift.Find(text, 0, (rtbTextStartLength == -2 ? -1 : rtbTextStartLength), rtbFindType);
                }
                catch
                {

                }

                if (index != -1)
                {
                    // A hit counts only when the offset is not 0 or this is not the selected
                    // question. lastFindIndex then holds the hit's start, where the next upward
                    // step ends its range.
                    if (rtbTextStartLength != 0 || selectedNode.Parent.Index != childExamIndex || selectedNode.Index != questionIndex)
                    {
                        lastFindIndex = index;
                        isFound = true;
                    }
                }
            }

            if (isFound)
            {
                // The tree, the selection list and the buttons move to this question only when it
                // is not already selected or the open form is the child exam form; only then is
                // the form asked to highlight the hit in its explanation.
                if (selectedNode.Index != questionIndex || selectedNode.Parent.Index != childExamIndex || f.Name == "frmChildExam")
                {
                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[childExamIndex].Nodes[questionIndex];
                    listSelectedNode.Clear();
                    listSelectedNode.Add(treeView1.SelectedNode);
                    currentParent = treeView1.SelectedNode.Parent;
                    showHideButton(treeView1.SelectedNode);
                    drawColor();
                    configButtonNode();
                    // The cast of f must match the question type; a question of any other type
                    // gets no highlight.
                    switch (question.QuestionType)
                    {
                        case QuestionTypeEnum.MultipleChoice:
                            (f as frmMultipleChoiceQuestion).find(text, rtbTextStartLength, rtbFindType, "explain", 0);
                            break;
                        case QuestionTypeEnum.DragAndDrop:
                            (f as frmSelectAndPlaceQuestion).find(text, rtbTextStartLength, rtbFindType, "explain");
                            break;
                        case QuestionTypeEnum.HotArea:
                            (f as frmHotAreaQuestion).find(text, rtbTextStartLength, rtbFindType, "explain");
                            break;
                    }
                }
                return;
            }

            else if (question.QuestionType == QuestionTypeEnum.MultipleChoice && rtbShift.Name != "rtbQuestion" && f.Name != "frmChildExam")
            {
                // The answers of a multiple-choice question are read from last to first, except
                // when the question editor had focus or the child exam form is open. For a focused
                // answer box, the number after the first dash of its name is its answer index.
                // When called from findAction_2, a name without that number makes int.Parse throw
                // into the outer catch there.
                int currentChoice = -1;
                if (rtbShift.Name.Contains("txtAnswer"))
                {
                    currentChoice = int.Parse(rtbShift.Name.Split('-')[1]);
                }

                var multiSelect = exam.ChildExams[childExamIndex].Questions[questionIndex] as MultipleChoiceQuestion;
                var count = multiSelect.Choices.Count;
                var choiceIndex = -1;

                for (int a = 0; a < count; a++)
                {
                    // choiceIndex runs from count-1 down to 0, and answers after the focused one
                    // are skipped. With four answers and focus on answer 2: index 3 is skipped,
                    // index 2 reuses the focused box and its offset, and indexes 1 and 0 are
                    // loaded into scratch boxes and read in full.
                    choiceIndex = (count - 1) - a;
                    if (currentChoice > -1 && currentChoice < choiceIndex)
                        continue;

                    if (currentChoice == -1 || currentChoice != choiceIndex)
                    {
                        try
                        {
                            rtbShift = new RichTextBox();
                            rtbShift.Rtf = multiSelect.Choices[choiceIndex];
                        }
                        catch (Exception ex)
                        {
                            {
                                rtbShift.Dispose();
                                if (rtbShift.IsDisposed)
                                {
                                    rtbShift = new RichTextBox();
                                }

                                MessageBox.Show("An error occurred while searching: " + ex.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
                                // A load error stops the answer scan after its message, and the
                                // question text is still searched below.
                                break;
                            }
                        }
                        rtbTextStartLength = rtbShift.Text.Length;
                    }

                    // An empty range, from an empty answer or an offset of 0, is skipped.
                    if (rtbTextStartLength == 0)
                        continue;

                    int index = -1;
                    try
                    {
                        // For the selected question, the open form searches its own answer editor
                        // and returns the hit. For other questions, the scratch box is searched.
                        if (selectedNode.Parent.Index == childExamIndex && selectedNode.Index == questionIndex)
                        {
                            index = (f as frmMultipleChoiceQuestion).find(text, rtbTextStartLength, rtbFindType, "choice", choiceIndex);
                        }
                        else
                        {
                            index = rtbShift.Find(text, 0, rtbTextStartLength, rtbFindType);
                        }
                    }
                    catch
                    {

                    }

                    if (index != -1 && rtbTextStartLength != 0)
                    {
                        // lastFindIndex takes the hit's start, so the next upward step ends its
                        // range before it.
                        lastFindIndex = index;
                        isFound = true;
                        break;
                    }
                }

                if (isFound)
                {
                    // The tree moves, and the form is told which answer holds the hit, only when
                    // this question is not already selected or the child exam form is open.
                    if (selectedNode.Index != questionIndex || selectedNode.Parent.Index != childExamIndex || f.Name == "frmChildExam")
                    {
                        treeView1.SelectedNode = treeView1.Nodes[0].Nodes[childExamIndex].Nodes[questionIndex];
                        listSelectedNode.Clear();
                        listSelectedNode.Add(treeView1.SelectedNode);
                        currentParent = treeView1.SelectedNode.Parent;
                        showHideButton(treeView1.SelectedNode);
                        drawColor();
                        configButtonNode();
                        (f as frmMultipleChoiceQuestion).find(text, rtbTextStartLength, rtbFindType, "choice", choiceIndex);

                    }
                    return;
                }
            }

            // The question text is read next. If a question or content editor had focus, that box
            // is read from the stored offset; otherwise the stored question RTF is loaded into a
            // scratch box and read in full.
            if (rtbShift.Name != "rtbQuestion" && rtbShift.Name != "rtbContent")
            {
                try
                {
                    rtbShift = new RichTextBox();
                    rtbShift.Rtf = question.Question;
                }
                catch (Exception ex)
                {
                    {
                        rtbShift.Dispose();
                        if (rtbShift.IsDisposed)
                        {
                            rtbShift = new RichTextBox();
                        }

                        MessageBox.Show("An error occurred while searching: " + ex.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
                        return;
                    }
                }
                rtbTextStartLength = rtbShift.Text.Length;
            }

            int index2 = -1;
            try
            {
                index2 = rtbShift.Find(text, 0, rtbTextStartLength, rtbFindType);
            }
            catch
            {

            }

            if (index2 != -1)
            {
                // The hit is taken unless it came from the focused question editor at offset 0 of
                // the selected question, in a form other than the child exam form.
                if (rtbTextStartLength != 0 || selectedNode.Parent.Index != childExamIndex || selectedNode.Index != questionIndex || ((rtbShift.Name != "rtbQuestion" && rtbShift.Name != "rtbContent") || f.Name == "frmChildExam"))
                {
                    // Here the tree moves even within the selected question, and the form
                    // highlights the hit in its question text.
                    lastFindIndex = index2;
                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[childExamIndex].Nodes[questionIndex];
                    listSelectedNode.Clear();
                    listSelectedNode.Add(treeView1.SelectedNode);
                    currentParent = treeView1.SelectedNode.Parent;
                    showHideButton(treeView1.SelectedNode);
                    drawColor();
                    configButtonNode();
                    switch (question.QuestionType)
                    {
                        case QuestionTypeEnum.MultipleChoice:
                            (f as frmMultipleChoiceQuestion).find(text, rtbTextStartLength, rtbFindType, "question", 0);
                            break;
                        case QuestionTypeEnum.DragAndDrop:
                            (f as frmSelectAndPlaceQuestion).find(text, rtbTextStartLength, rtbFindType, "question");
                            break;
                        case QuestionTypeEnum.HotArea:
                            (f as frmHotAreaQuestion).find(text, rtbTextStartLength, rtbFindType, "question");
                            break;
                    }
                    return;
                }
            }

            if (!isFound)
            {
                // Nothing was found in this question. lastFindIndex -1 makes the next question's
                // first part be read to its end.
                lastFindIndex = -1;
                if (questionIndex == 0)
                {
                    // Above the first question of the first child exam lies only the exam
                    // description.
                    if (childExamIndex == 0)
                    {
                        try
                        {
                            rtbShift = new RichTextBox();
                            rtbShift.Rtf = exam.Description;
                        }
                        catch (Exception ex)
                        {
                            {
                                rtbShift.Dispose();
                                if (rtbShift.IsDisposed)
                                {
                                    rtbShift = new RichTextBox();
                                }

                                MessageBox.Show("An error occurred while searching: " + ex.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
                                return;
                            }
                        }
                        int index = -1;
                        // With no offset, the length of the stored description RTF string is used
                        // as the end of the range.
                        if(rtbTextStartLength <= 0)
                        {
                            rtbTextStartLength = exam.Description.Length;
                        }
                        try
                        {
                            index = rtbShift.Find(text, 0, rtbTextStartLength, rtbFindType);
                        }
                        catch
                        {

                        }

                        if (index < 0 || rtbTextStartLength == 0)
                        {
                            showNotFoundMessage(text);
                            return;
                        }
                        else
                        {
                            // The root is selected and listSelectedNode cleared. The exam form
                            // receives lastFindIndex, which is -1 at this point, and returns the
                            // new offset.
                            treeView1.SelectedNode = treeView1.Nodes[0];
                            listSelectedNode.Clear();
                            lastFindIndex = (f as frmExam).find(text, lastFindIndex, rtbFindType);
                            showHideButton(treeView1.SelectedNode);
                            drawColor();
                            configButtonNode();
                            return;
                        }

                    }
                    // At the first question of a later child exam, the search moves to the last
                    // question of the previous child exam. If that child exam is null or has no
                    // questions, the method returns without a message.
                    int childIndex = childExamIndex - 1;
                    if (childIndex >= 0 && exam.ChildExams[childIndex] != null && exam.ChildExams[childIndex].Questions != null && exam.ChildExams[childIndex].Questions.Count > 0)
                    {
                        int childQuestionIndex = exam.ChildExams[childIndex].Questions.Count - 1;
                        findUp(text, childIndex, childQuestionIndex, rtbFindType, isFindDown);
                        return;
                    }
                }
                else
                {
                    // Otherwise the question above is searched. Each step recurses once, so the
                    // call depth grows with the number of questions passed.
                    findUp(text, childExamIndex, questionIndex - 1, rtbFindType, isFindDown);
                }
            }

        }
        /// <summary>
        /// Searches one question downward and, with no hit, recurses to the next question and then
        /// to the first question of the next child exam. Within a question it reads the question
        /// text, then the multiple-choice answers from first to last, then the explanation.
        /// lastFindControl records which part held the last hit ("question", "choice-" with the
        /// answer index, or "explain"). lastFindIndex records the offset just past that hit, so the
        /// next step resumes inside that part with Find(text, start, options) and skips the parts
        /// before it.
        /// </summary>
        private void findDown(string text, int childExamIndex, int questionIndex, RichTextBoxFinds rtbFindType, bool isFindDown)
        {
            // An index past the last child exam ends the search without a message.
            if (childExamIndex >= exam.ChildExams.Count)
            {
                return;
            }
            // A lastFindIndex of -1, such as findUp leaves after a question without hits, ends the
            // search at once when a description or explanation editor had focus.
            if (lastFindIndex == -1)
            {
                if (lastControl is RichTextBox || lastControl is AutoHeightRichTextBox)
                {
                    if (lastControl.Name == "rtbDescription" || lastControl.Name == "rtbExplain")
                    {
                        showNotFoundMessage(text);
                        return;
                    }
                }
            }

            childExamIndex = childExamIndex < 0 ? 0 : childExamIndex;

            if (exam.ChildExams[childExamIndex] == null || exam.ChildExams[childExamIndex].Questions == null)
            {
                showNotFoundMessage(text);
                return;
            }

            var question = exam.ChildExams[childExamIndex].Questions[questionIndex];
            var isFound = false;
            // A negative offset counts as 0; nothing later in this method sets it below 0.
            var rtbTextStartLength = lastFindIndex >= 0 ? lastFindIndex : 0;

            // The focused editor is reused when this question is the selected one. Otherwise, or
            // when no rich text editor had focus, an empty scratch box with an empty Name is used,
            // which lets the question stage below run.
            if (rtbTextStartLength >= 0 && selectedNode.Parent != null && selectedNode.Parent.Index == childExamIndex && selectedNode.Index == questionIndex)
            {
                if (lastControl is RichTextBox || lastControl is AutoHeightRichTextBox)
                {
                    rtbShift = (lastControl as RichTextBox);
                }
                else
                {
                    rtbShift = new RichTextBox();
                    rtbShift.Clear();
                }
            }
            else
            {
                rtbShift = new RichTextBox();
                rtbShift.Clear();
            }

            // At the root or in any other question, the question text is always read; testing
            // Level 0 first keeps the root's null Parent from being read. In the selected question
            // it is read only when lastFindControl names neither the explanation nor an answer,
            // and the box is a non-empty question or content editor or the unnamed scratch box.
            if (lastFindControl != "explain" && lastFindControl.Contains("choice") == false && ((rtbShift.Name == "rtbQuestion" || rtbShift.Name == "rtbContent") && rtbShift.Text != "" || rtbShift.Name == "") || (selectedNode.Level == 0 || selectedNode.Parent.Index != childExamIndex || selectedNode.Index != questionIndex))
            {
                if (rtbShift.Name != "rtbQuestion" && rtbShift.Name != "rtbContent")
                {
                    try
                    {
                        rtbShift = new RichTextBox();
                        rtbShift.Rtf = question.Question;
                    }
                    catch (Exception ex)
                    {
                        {
                            rtbShift.Dispose();
                            if (rtbShift.IsDisposed)
                            {
                                rtbShift = new RichTextBox();
                            }
                            
                            MessageBox.Show("An error occurred while searching: " + ex.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
                            return;
                        }
                    }
                }

                // The search runs only when the start offset lies within the text; an offset past
                // its end leaves no further hit in the question text.
                if (rtbShift.Text.Length >= rtbTextStartLength)
                {
                    int index = 0;
                    try
                    {
                        index = rtbShift.Find(text, rtbTextStartLength, rtbFindType);
                    }
                    catch
                    {

                    }

                    // A hit at 0 while resuming past 0 in the question text of the selected
                    // question is taken as no hit, and lastFindControl is cleared so the answers
                    // are read next.
                    if (index == 0 && rtbTextStartLength != 0 && lastFindControl == "question" && (selectedNode.Parent != null && selectedNode.Parent.Index == childExamIndex && selectedNode.Index == questionIndex))
                    {
                        isFound = false;
                        lastFindControl = "";
                    }
                    else
                    if (index != -1 && (lastFindControl != "question" || selectedNode.Level == 0 || rtbTextStartLength != 0 || ((selectedNode.Parent != null && selectedNode.Parent.Index != childExamIndex || (selectedNode.Index != questionIndex || (lastFindControl == "question" && (index >= 0 && rtbTextStartLength == 0 || (lastFindControl == "question" && index > 0))))))))
                    {
                        // Traced case by case, the long test above holds for every index other
                        // than -1, because its last part covers offset 0 and any positive hit. The
                        // hit is then recorded as being in the question text.
                        isFound = true;
                        lastFindControl = "question";
                        // The hit's offset; the text length is added once the hit is shown.
                        lastFindIndex = index;
                    }


                }
                else
                {
                    // With the offset past the end, the question part is done and lastFindControl
                    // is cleared.
                    isFound = false;
                    lastFindControl = "";
                }
            }

            if (isFound)
            {
                // The tree moves only when another node is selected or the child exam form is
                // open. The form's find is called on each hit of the three handled question types,
                // with the start offset used for the search.
                if (selectedNode.Level == 0 || selectedNode.Index != questionIndex || ((selectedNode.Parent != null && selectedNode.Parent.Index != childExamIndex) || f.Name == "frmChildExam"))
                {
                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[childExamIndex].Nodes[questionIndex];
                    listSelectedNode.Clear();
                    listSelectedNode.Add(treeView1.SelectedNode);
                    currentParent = treeView1.SelectedNode.Parent;
                    showHideButton(treeView1.SelectedNode);
                    drawColor();
                    configButtonNode();
                }
                switch (question.QuestionType)
                {
                    case QuestionTypeEnum.MultipleChoice:
                        (f as frmMultipleChoiceQuestion).find(text, rtbTextStartLength, rtbFindType, "question", 0);
                        break;

                    case QuestionTypeEnum.DragAndDrop:
                        (f as frmSelectAndPlaceQuestion).find(text, rtbTextStartLength, rtbFindType, "question");
                        break;

                    case QuestionTypeEnum.HotArea:
                        (f as frmHotAreaQuestion).find(text, rtbTextStartLength, rtbFindType, "question");
                        break;
                }
                // A hit at 40 for a 5-character text leaves lastFindIndex 45, where the next step
                // resumes.
                lastFindIndex += text.Length;
                return;
            }

            // Answers are read only for multiple-choice questions outside the child exam form, and
            // not when the last hit was in the explanation.
            if (question.QuestionType == QuestionTypeEnum.MultipleChoice && lastFindControl != "explain" && f.Name != "frmChildExam")
            {
                // previousChoice is the focused answer's index, taken from the part of its name
                // after the first dash, or -1 when no answer box had focus.
                int previousChoice = -1;
                if (rtbShift.Name.Contains("txtAnswer"))
                {
                    previousChoice = int.Parse(rtbShift.Name.Split('-')[1]);
                }

                var multiSelect = exam.ChildExams[childExamIndex].Questions[questionIndex] as MultipleChoiceQuestion;
                var count = multiSelect.Choices.Count;
                var choiceIndex = -1;
                for (int a = 0; a < count; a++)
                {
                    // Answers before the focused one are skipped. The focused answer keeps its
                    // box, the others are loaded from stored RTF, and empty strings are passed
                    // over without loading.
                    choiceIndex = a;
                    if (previousChoice > a)
                        continue;
                    if ((previousChoice == -1 || previousChoice != choiceIndex))
                    {
                        var choice = multiSelect.Choices[choiceIndex];
                        if (choice == "")
                        {
                            continue;
                        }
                        else
                        {
                            try
                            {
                                rtbShift = new RichTextBox();
                                rtbShift.Rtf = choice;
                            }
                            catch (Exception ex)
                            {
                                {
                                    rtbShift.Dispose();
                                    if (rtbShift.IsDisposed)
                                    {
                                        rtbShift = new RichTextBox();
                                    }

                                    MessageBox.Show("An error occurred while searching: " + ex.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
                                    // A load error stops the answer scan after its message, and
                                    // the explanation is still searched below.
                                    break;
                                }
                            }
                        }
                    }
                    if (rtbShift.Text.Length == 0)
                        continue;

                    int index = -1;
                    // lastFindControlTemp names this answer, as in choice-1 for index 1. An answer
                    // other than the one holding the last hit is read from its start.
                    var lastFindControlTemp = "choice-" + a.ToString();
                    if(lastFindControl != lastFindControlTemp)
                    {
                        rtbTextStartLength = 0;
                    }
                    // In the selected question, the open form searches its own answer editor;
                    // elsewhere the scratch box is searched. A failed search leaves index at -1.
                    if (selectedNode.Parent != null && selectedNode.Parent.Index == childExamIndex && selectedNode.Index == questionIndex)
                    {
                        try
                        {
                            index = (f as frmMultipleChoiceQuestion).find(text, rtbTextStartLength, rtbFindType, "choice", choiceIndex);
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        try
                        {
                           index = rtbShift.Find(text, rtbTextStartLength, rtbFindType);
                        }
                        catch
                        {

                        }
                    }
                    // lastFindControlIndex is the answer index stored in lastFindControl, or -1
                    // when it holds question, explain or an empty string, which have no dash.
                    var lastFindControlIndex = -1;
                    if (lastFindControl != null)
                    {
                        var arrLastFind = lastFindControl.Split('-');
                        if (arrLastFind.Length > 1)
                        {
                            lastFindControlIndex = int.Parse(arrLastFind[1]);
                        }
                    }
                    
                    // A hit that starts at the offset minus the text length is the match shown
                    // last and is rejected. Otherwise the hit is taken when it lies in a later
                    // answer than the last hit, or in the same answer at a positive index, or at 0
                    // with offset 0. With lastFindControl choice-1, offset 17 and a 3-character
                    // text, a hit at 14 is the previous match, while a hit at 20 is taken and
                    // leaves lastFindIndex 23.
                    if (index != -1 && index != (rtbTextStartLength - text.Length))
                    if ((index >= 0 && lastFindControlTemp != lastFindControl && lastFindControlIndex < a) || (index == 0 && rtbTextStartLength == 0 && lastFindControlTemp == lastFindControl || (index > 0 && lastFindControlTemp == lastFindControl)))
                    {
                        lastFindControl = "choice-" + a.ToString();
                        lastFindIndex = index + text.Length;
                        isFound = true;
                        break;
                    }
                }
                if (isFound)
                {
                    // Within the selected question, the form's own search above already ran on its
                    // answer editor, so the form is called again only after a move to another
                    // question or in the child exam form.
                    if (selectedNode.Level == 0 || selectedNode.Index != questionIndex || ((selectedNode.Parent != null && selectedNode.Parent.Index != childExamIndex) || f.Name == "frmChildExam"))
                    {
                        treeView1.SelectedNode = treeView1.Nodes[0].Nodes[childExamIndex].Nodes[questionIndex];
                        listSelectedNode.Clear();
                        listSelectedNode.Add(treeView1.SelectedNode);
                        currentParent = treeView1.SelectedNode.Parent;
                        showHideButton(treeView1.SelectedNode);
                        drawColor();
                        configButtonNode();
                        // The loop's offset already counts the hit's length; it starts again from
                        // the hit as the form's editor finds it.
                        lastFindIndex = (f as frmMultipleChoiceQuestion).find(text, rtbTextStartLength, rtbFindType, "choice", choiceIndex);
                        lastFindIndex += text.Length;
                    }
                    return;
                }

            }

            // The explanation is read last. If a description or explanation editor had focus, that
            // box is read; otherwise the stored ExplanationReference RTF is loaded into a scratch
            // box.
            if (rtbShift.Name != "rtbDescription" && rtbShift.Name != "rtbExplain")
            {
                try
                {
                    rtbShift = new RichTextBox();
                    rtbShift.Rtf = question.ExplanationReference;
                }
                catch (Exception ex)
                {
                    {
                        rtbShift.Dispose();
                        if (rtbShift.IsDisposed)
                        {
                            rtbShift = new RichTextBox();
                        }

                        MessageBox.Show("An error occurred while searching: " + ex.Message + ", please try again later!", DesignerTitle, MessageBoxButtons.OK);
                        return;
                    }
                }
            }

            // Unless the last hit was in the explanation, the explanation is read from its start.
            if(lastFindControl != "explain")
            {
                rtbTextStartLength = 0;
            }
            rtbTextStartLength = rtbTextStartLength >= 0 ? rtbTextStartLength : rtbShift.SelectionStart;

            int index3 = 0;
            try
            {
                index3 = rtbShift.Find(text, rtbTextStartLength, rtbFindType);
            }
            catch
            {

            }

            // A hit at 0 while resuming the explanation at offset 0 of the selected question is
            // taken as no hit.
            if (index3 == 0 && lastFindControl == "explain" && rtbTextStartLength == 0 && selectedNode.Parent != null && selectedNode.Parent.Index == childExamIndex && selectedNode.Index == questionIndex)
            {
                isFound = false;
            }
            // As for the choices, a hit that ends exactly at the start offset is the previous match.
            else if (index3 != -1 && index3 != (rtbTextStartLength - text.Length))
            {
                lastFindControl = "explain";
                lastFindIndex = index3 + text.Length;

                // As in the other parts, the tree moves only for another question or the child
                // exam form, while the form's find is called on each explanation hit of the three
                // handled types.
                if (selectedNode.Level == 0 || selectedNode.Index != questionIndex || (selectedNode.Parent != null && selectedNode.Parent.Index != childExamIndex) || f.Name == "frmChildExam")
                {
                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[childExamIndex].Nodes[questionIndex];
                    listSelectedNode.Clear();
                    listSelectedNode.Add(treeView1.SelectedNode);
                    currentParent = treeView1.SelectedNode.Parent;
                    showHideButton(treeView1.SelectedNode);
                    drawColor();
                    configButtonNode();
                    
                }
                switch (question.QuestionType)
                {
                    case QuestionTypeEnum.MultipleChoice:
                        (f as frmMultipleChoiceQuestion).find(text, rtbTextStartLength, rtbFindType, "explain", 0);
                        break;

                    case QuestionTypeEnum.DragAndDrop:
                        (f as frmSelectAndPlaceQuestion).find(text, rtbTextStartLength, rtbFindType, "explain");
                        break;

                    case QuestionTypeEnum.HotArea:
                        (f as frmHotAreaQuestion).find(text, rtbTextStartLength, rtbFindType, "explain");
                        break;
                }
                isFound = true;
                
            }

            if (!isFound)
            {
                // No hit in this question, so the offset and the part name are reset and the next
                // question is read from its question text at offset 0.
                lastFindIndex = 0;
                lastFindControl = "";
                int questionLength = exam.ChildExams[childExamIndex].Questions.Count;
                int childExamLength = exam.ChildExams.Count;
                // After the last question of a child exam, the search moves to the first question
                // of the next child exam, looking only one child exam ahead. The end of the exam,
                // or a null or empty next child exam, ends with the not-found message.
                if (questionIndex == questionLength - 1)
                {
                    if (childExamIndex == childExamLength - 1)
                    {
                        showNotFoundMessage(text);
                        return;
                    }

                    bool isTrue = false;
                    int childIndexDown = childExamIndex + 1;

                    if (childIndexDown < childExamLength)
                    {
                        if (exam.ChildExams[childIndexDown] != null && exam.ChildExams[childIndexDown].Questions != null && exam.ChildExams[childIndexDown].Questions.Count > 0)
                        {
                            isTrue = true;
                            findDown(text, childIndexDown, 0, rtbFindType, isFindDown);
                        }
                    }
                    if (!isTrue)
                    {
                        showNotFoundMessage(text);
                        return;
                    }
                }
                else
                {
                    lastFindIndex = 0;
                    // The next question in the same child exam is searched, adding one level of
                    // recursion per question.
                    findDown(text, childExamIndex, questionIndex + 1, rtbFindType, isFindDown);
                }
            }

        }

        #region For Open Eyes

        #region For Find

        private void findNextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Find Next menu item runs the form's find command.
            find();
        }
        #endregion For Find

        #region For Replace

        private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            replace();
        }

        private void toolStripButton11_Click(object sender, EventArgs e)
        {
            replace();
        }

        /// <summary>
        /// Opens the Replace window. Focus leaves the current control and the search list is
        /// rebuilt first, and an already open frmReplace is brought forward instead of a second one
        /// being opened.
        /// </summary>
        private void replace()
        {
            clickOutControl();
            // As in find(): the rebuilt list holds unfilled entries, so the search must not take
            // the entry it last stopped on as already loaded.
            oldIndex = -1;
            LoadListSearchEntity();
            // Open forms are matched by Name, so only a form named frmReplace is reused.
            foreach (Form activeForm in Application.OpenForms)
            {
                if (activeForm.Name == "frmReplace")
                {
                    activeForm.Activate();
                    return;
                }
            }
            // The new window gets delegates to this form's find and replace handlers. The local f
            // here is the new window, not the field f that the search methods cast to the editor
            // forms.
            frmReplace f = new frmReplace(new FindDelegate(findDelegate), new ReplaceDelegate(replaceDelegate));
            f.Show();
        }
        #endregion For Replace
        #endregion For Open Eyes
    }
}
