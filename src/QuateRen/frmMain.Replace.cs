/*
 * Runs find-and-replace over the loaded exam and holds several menu and toolbar handlers. The
 * exam's tree has the exam at the root, its child exams (groups) one level down and their
 * questions beneath those. Replace All has two paths. findAllAction and findDownForAll walk groups
 * and questions recursively from the selected node, rewriting each text as plain text.
 * findDown_ReplaceAll walks listSearchEntiy and swaps each hit in place through
 * ReplaceAndSetData_New. Each path then selects the tree node where it last replaced. A single
 * Replace writes back the hit held in searchContext and calls findAction again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuateRen_Core;
using QuateRen_Core.Models;
using Designer;
using TaldenexGo_Libs;
using System.Xml.Serialization;
using TaldenexGo_Libs.Entity;
using Newtonsoft.Json;

namespace QuateRen
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Starts the recursive Replace All from the node at cNodeLevel (0 root, 1 group, 2
        /// question) with index cNodeIndex. Only a start from the root rewrites the exam
        /// description. Every other start hands over to findDownForAll, which goes on from the
        /// chosen group and question to the end of the exam. When lastControl is a rich text box,
        /// only levels 0 and 2 start a walk; a group start does nothing.
        /// </summary>
        private void findAllAction(string text, string replaceText, RichTextBoxFinds rtbFindType, int cNodeLevel, int cNodeIndex)
        {
            // When the focus was in a rich text box, the root's text is replaced in that box
            // directly, so the screen and exam.Description hold the same text.
            if (lastControl is AutoHeightRichTextBox || lastControl is RichTextBox)
            {
                // At the root the whole visible text goes through one string.Replace call, which
                // is case-sensitive and replaces every occurrence. For example, "cat" to "dog"
                // turns "cat cats" into "dog dogs".
                if (cNodeLevel == 0)
                {
                    ((RichTextBox)lastControl).Text = ((RichTextBox)lastControl).Text.Replace(text, replaceText);
                    // After Text is assigned, the box holds plain text, so its Rtf is what gets
                    // stored. The walk then starts at group 0, question 0.
                    exam.Description = ((RichTextBox)lastControl).Rtf;
                    findDownForAll(text, replaceText, 0, 0, rtbFindType);
                }
                // From a question node, the start is that question in its parent group. Both
                // indexes are recorded first, so the tree returns to that question even if the
                // walk finds no match.
                if (cNodeLevel == 2)
                {
                    lastExamFound = treeView1.SelectedNode.Parent.Index;
                    lastQuestionFound = this.selectedNode.Index;
                    findDownForAll(text, replaceText, treeView1.SelectedNode.Parent.Index, selectedNode.Index, rtbFindType);
                }
            }
            else
            {
                lastFindIndex = 0;
                if (cNodeLevel == 0)
                {
                    // A hidden RichTextBox converts between stored RTF and plain text. Setting
                    // Text after Rtf replaces all content with plain text in the box's font, so
                    // the font is first taken from the toolbar's family and size boxes. The size
                    // item has "pt" removed, so an item "12pt" gives 12.
                    RichTextBox example = new RichTextBox();
                    if (this.toolStripComboBox1.SelectedItem != null && this.toolStripComboBox2.SelectedItem != null)
                    {
                        example.Font = new Font(generateFontStyle(this.toolStripComboBox1.SelectedItem.ToString()), float.Parse(this.toolStripComboBox2.SelectedItem.ToString().Replace("pt", string.Empty)));
                    }
                    example.Rtf = exam.Description;
                    example.Text = example.Text.Replace(text, replaceText);
                    exam.Description = example.Rtf;
                    // This box is disposed before the walk starts; the walk creates its own boxes.
                    example.Dispose();
                    // Without the return below, the code further down would also run and read the
                    // parent of the selected node, which the root does not have.
                    this.findDownForAll(text, replaceText, 0, 0, rtbFindType);
                    return;
                }
                // A group start must reach a group that holds questions. The first group found
                // this way is recorded in lastExamFound before the walk begins there.
                if (cNodeLevel == 1)
                {
                    // When the child exam is missing, the search skips ahead to the first
                    // following child exam that holds questions, and walks on from there.
                    if (exam.ChildExams[cNodeIndex] == null)
                    {
                        // When the missing group is the last one, there is nothing to walk. The
                        // not-found message is shown and replaceDone is set, so the caller still
                        // moves the tree selection.
                        if (cNodeIndex + 1 >= exam.ChildExams.Count)
                        {
                            showNotFoundMessage(text);
                            replaceDone = true;
                            return;
                        }
                        // If no later group has questions, this loop ends without a walk and
                        // replaceDone keeps its earlier value.
                        for (int i = cNodeIndex + 1; i < exam.ChildExams.Count; i++)
                        {
                            if (exam.ChildExams[i] != null && exam.ChildExams[i].Questions != null && exam.ChildExams[i].Questions.Count > 0)
                            {
                                lastExamFound = i;
                                this.findDownForAll(text, replaceText, i, 0, rtbFindType);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A group with questions is walked from its first question. lastExamFound
                        // is not set here and only changes when something matches.
                        if (exam.ChildExams[cNodeIndex].Questions != null &&
                            exam.ChildExams[cNodeIndex].Questions.Count > 0)
                        {
                            this.findDownForAll(text, replaceText, cNodeIndex, 0, rtbFindType);
                        }
                        else
                        {
                            // A group without questions is handled like a missing one: the first
                            // later group with questions is recorded and walked.
                            for (int i = cNodeIndex + 1; i < exam.ChildExams.Count; i++)
                            {
                                if (exam.ChildExams[i] != null &&
                                    exam.ChildExams[i].Questions != null &&
                                    exam.ChildExams[i].Questions.Count > 0)
                                {
                                    lastExamFound = i;
                                    this.findDownForAll(text, replaceText, i, 0, rtbFindType);
                                    break;
                                }
                            }
                        }

                    }
                    // This return keeps a group start from reaching the question start below.
                    return;
                }
                // Any other level is treated as a question. Its group is the selected node's
                // parent, the walk starts at question cNodeIndex, and both indexes are recorded
                // first.
                lastExamFound = treeView1.SelectedNode.Parent.Index;
                lastQuestionFound = cNodeIndex;
                this.findDownForAll(text, replaceText, treeView1.SelectedNode.Parent.Index, cNodeIndex, rtbFindType);
            }
        }

        /// <summary>
        /// Walks from question questionIndex of group childExamIndex to the end of the exam, with
        /// one recursive call per question and per skipped group. For each question it replaces
        /// text in the question, its multiple-choice answers and its explanation. Each non-null
        /// text is rewritten through a hidden RichTextBox whether it matches or not. A match moves
        /// lastExamFound and lastQuestionFound to this question, so after the walk they name the
        /// last question that matched. replaceDone is set once the last group is passed.
        /// </summary>
        private void findDownForAll(string text, string replaceText, int childExamIndex, int questionIndex, RichTextBoxFinds rtbFindType)
        {
            // A child exam without questions is passed over: the walk goes on at the next one.
            if (exam.ChildExams[childExamIndex] == null || exam.ChildExams[childExamIndex].Questions == null || exam.ChildExams[childExamIndex].Questions.Count == 0)
            {
                // Past the last group the walk ends, and replaceDone tells the caller to move the
                // tree selection.
                if (childExamIndex + 1 >= exam.ChildExams.Count)
                {
                    replaceDone = true;
                    return;
                }
                this.findDownForAll(text, replaceText, childExamIndex + 1, 0, rtbFindType);
                return;
            }
            // currentQuestion is kept only for the type test on the answers below.
            BaseQuestion currentQuestion = exam.ChildExams[childExamIndex].Questions[questionIndex];
            if (exam.ChildExams[childExamIndex].Questions[questionIndex].Question != null)
            {
                RichTextBox example = new RichTextBox();
                if (this.toolStripComboBox1.SelectedItem != null && this.toolStripComboBox2.SelectedItem != null)
                {
                    example.Font = new Font(generateFontStyle(this.toolStripComboBox1.SelectedItem.ToString()), float.Parse(this.toolStripComboBox2.SelectedItem.ToString().Replace("pt", string.Empty)));
                }
                example.Rtf = exam.ChildExams[childExamIndex].Questions[questionIndex].Question;
                // Find returns the first match position or -1. It only decides whether this
                // question is recorded; the replacement below runs either way.
                if (example.Find(text) > -1)
                {
                    lastExamFound = childExamIndex;
                    lastQuestionFound = questionIndex;
                }
                // Setting Text rewrites the whole content as plain text in the box's font, and the
                // resulting Rtf is stored over the question text.
                example.Text = example.Text.Replace(text, replaceText);
                exam.ChildExams[childExamIndex].Questions[questionIndex].Question = example.Rtf;
                example.Dispose();
            }
            // Answers are skipped when the last find was in the explanation (lastFindControl
            // "explain"). The casts to MultipleChoiceQuestion below rely on the type test here.
            if (currentQuestion.QuestionType == BaseQuestion.QuestionTypeEnum.MultipleChoice && this.lastFindControl != "explain")
            {
                int previousChoice = -1;
                // An answer box named "txtAnswer-N" starts the choice scan at N. Otherwise
                // previousChoice stays -1 and every choice is checked.
                if (this.rtbShift.Name.Contains("txtAnswer"))
                {
                    // The number after the hyphen is parsed, so "txtAnswer-2" gives 2 and choices
                    // 0 and 1 are left as they are. rtbShift is not changed during the walk, so
                    // the same start holds for every question the walk visits.
                    previousChoice = int.Parse(this.rtbShift.Name.Split(new char[]
                    {
                        '-'
                    })[1]);
                }
                // count is read once. The loop changes choice texts but never the number of
                // choices.
                int count = ((MultipleChoiceQuestion)exam.ChildExams[childExamIndex].Questions[questionIndex]).Choices.Count;
                for (int j = 0; j < count; j++)
                {
                    if (previousChoice <= j)
                    {
                        string choice = ((MultipleChoiceQuestion)exam.ChildExams[childExamIndex].Questions[questionIndex]).Choices[j];
                        // An empty string is skipped without loading, and so is a choice whose RTF
                        // holds no plain text. Neither is written back.
                        if (choice != "")
                        {
                            RichTextBox richTextBox = new RichTextBox();
                            richTextBox.Rtf = choice;
                            if (richTextBox.Text.Length != 0)
                            {
                                richTextBox.Rtf = ((MultipleChoiceQuestion)exam.ChildExams[childExamIndex].Questions[questionIndex]).Choices[j];
                                // As with the question text, a match only records this question;
                                // the replacement below runs for each loaded choice.
                                if (richTextBox.Find(text) > -1)
                                {
                                    lastExamFound = childExamIndex;
                                    lastQuestionFound = questionIndex;
                                }
                                richTextBox.Text = richTextBox.Text.Replace(text, replaceText);
                                ((MultipleChoiceQuestion)exam.ChildExams[childExamIndex].Questions[questionIndex]).Choices[j] = richTextBox.Rtf;
                            }
                            richTextBox.Dispose();
                        }
                    }
                }
            }
            // The explanation goes through the same steps as the question text: load, record on a
            // match, replace as plain text, store.
            if (exam.ChildExams[childExamIndex].Questions[questionIndex].ExplanationReference != null)
            {
                RichTextBox example = new RichTextBox();
                if (this.toolStripComboBox1.SelectedItem != null && this.toolStripComboBox2.SelectedItem != null)
                {
                    example.Font = new Font(generateFontStyle(this.toolStripComboBox1.SelectedItem.ToString()), float.Parse(this.toolStripComboBox2.SelectedItem.ToString().Replace("pt", string.Empty)));
                }
                example.Rtf = exam.ChildExams[childExamIndex].Questions[questionIndex].ExplanationReference;
                if (example.Find(text) > -1)
                {
                    lastExamFound = childExamIndex;
                    lastQuestionFound = questionIndex;
                }
                example.Text = example.Text.Replace(text, replaceText);
                exam.ChildExams[childExamIndex].Questions[questionIndex].ExplanationReference = example.Rtf;
                example.Dispose();
            }
            // After a group's last question the walk moves to question 0 of the next group; after
            // the last group it ends with replaceDone set. With 2 groups of 3 questions, a start
            // at group 0 question 1 visits (0,1), (0,2), (1,0), (1,1), (1,2).
            if (questionIndex + 1 >= exam.ChildExams[childExamIndex].Questions.Count)
            {
                if (childExamIndex + 1 >= exam.ChildExams.Count)
                {
                    replaceDone = true;
                    return;
                }
                this.findDownForAll(text, replaceText, childExamIndex + 1, 0, rtbFindType);
                return;
            }
            else
            {
                this.findDownForAll(text, replaceText, childExamIndex, questionIndex + 1, rtbFindType);
            }
        }

        /// <summary>
        /// Runs the recursive Replace All from the selected tree node. Once findDownForAll reports
        /// the end through replaceDone, it selects the node last recorded.
        /// </summary>
        private void replaceAll_old(string text, string replaceText, RichTextBoxFinds rtbFindType)
        {
            var cNode = this.treeView1.SelectedNode;
            this.findAllAction(text, replaceText, rtbFindType, cNode.Level, cNode.Index);
            if (replaceDone == true)
            {
                treeView1.SelectedNode = null;
                // The recorded indexes choose the node. Both -1 gives the root, only a group index
                // gives that group, and both give the question. For example, 1 and 0 select the
                // first question of the second group.
                if (lastExamFound == -1 && lastQuestionFound == -1)
                {
                    treeView1.SelectedNode = treeView1.Nodes[0];
                }
                else if (lastExamFound != -1 && lastQuestionFound == -1)
                {
                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[lastExamFound];
                }
                else
                {
                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[lastExamFound].Nodes[lastQuestionFound];
                }
                // The multi-selection list is reset to the one chosen node, and currentParent
                // follows it, before the buttons and tree colors are refreshed.
                listSelectedNode.Clear();
                listSelectedNode.Add(treeView1.SelectedNode);
                this.currentParent = treeView1.SelectedNode.Parent;
                showHideButton(treeView1.SelectedNode);
                drawColor();
                configButtonNode();
                showNotFoundMessage(text);
            }
        }

        /// <summary>
        /// Replaces one hit, given as a plain-text position and length, inside one stored RTF
        /// string chosen by type and, for questions, by findDetail. The string is loaded into a
        /// temporary RichTextBox, the span is selected and SelectedText is set, so only those
        /// characters change and the formatting around them stays. groupIndex and index are
        /// zero-based places in exam.ChildExams and its Questions, and index_choice is read only
        /// for FindDetailEnum.Choice. For example, plain text "A red cat" with position 6, length 3
        /// and "dog" becomes "A red dog".
        /// </summary>
        private void ReplaceAndSetData_New(SearchTypeEnum type, FindDetailEnum findDetail, int groupIndex, int index, int index_choice, int position, int length, string replaceText)
        {
            switch (type)
            {
                case SearchTypeEnum.Exam:
                    var contentForExam = exam.Description;
                    var resultForExam = string.Empty;
                    using (var rtb = new RichTextBox())
                    {
                        rtb.Rtf = contentForExam;

                        rtb.SelectionStart = position;
                        rtb.SelectionLength = length;
                        rtb.SelectedText = replaceText;

                        resultForExam = rtb.Rtf;
                    }
                    exam.Description = resultForExam;
                    break;
                // A case study's text is the Description of the group at groupIndex.
                case SearchTypeEnum.CaseStudy:
                    var contentForCaseStudy = exam.ChildExams[groupIndex].Description;
                    string resultForCaseStudy = string.Empty;
                    using (var rtb = new RichTextBox())
                    {
                        rtb.Rtf = contentForCaseStudy;

                        rtb.SelectionStart = position;
                        rtb.SelectionLength = length;
                        rtb.SelectedText = replaceText;

                        resultForCaseStudy = rtb.Rtf;
                    }
                    exam.ChildExams[groupIndex].Description = resultForCaseStudy;
                    break;
                // Multiple choice reads its text from the question, the explanation or choice
                // index_choice, edits it, and writes it back to the same place.
                case SearchTypeEnum.MultipleChoice:
                    string contentForMultipleChoice = string.Empty;
                    switch (findDetail)
                    {
                        case FindDetailEnum.Question:
                            contentForMultipleChoice = exam.ChildExams[groupIndex].Questions[index].Question;
                            break;
                        case FindDetailEnum.Explain:
                            contentForMultipleChoice = exam.ChildExams[groupIndex].Questions[index].ExplanationReference;
                            break;
                        case FindDetailEnum.Choice:
                            contentForMultipleChoice = ((MultipleChoiceQuestion)exam.ChildExams[groupIndex].Questions[index]).Choices[index_choice];
                            break;
                    }
                    string resultForMultipleChoice = string.Empty;
                    using (var rtb = new RichTextBox())
                    {
                        rtb.Rtf = contentForMultipleChoice;

                        rtb.SelectionStart = position;
                        rtb.SelectionLength = length;
                        rtb.SelectedText = replaceText;

                        resultForMultipleChoice = rtb.Rtf;
                    }
                    switch (findDetail)
                    {
                        case FindDetailEnum.Question:
                            exam.ChildExams[groupIndex].Questions[index].Question = resultForMultipleChoice;
                            break;
                        case FindDetailEnum.Explain:
                            exam.ChildExams[groupIndex].Questions[index].ExplanationReference = resultForMultipleChoice;
                            break;
                        case FindDetailEnum.Choice:
                            ((MultipleChoiceQuestion)exam.ChildExams[groupIndex].Questions[index]).Choices[index_choice] = resultForMultipleChoice;
                            break;
                    }
                    break;
                // Select-and-place questions have no choice texts here, so only the question text
                // and the explanation are handled.
                case SearchTypeEnum.SelectAndPlace:
                    string contentForSelectAndPlace = string.Empty;
                    switch (findDetail)
                    {
                        case FindDetailEnum.Question:
                            contentForSelectAndPlace = exam.ChildExams[groupIndex].Questions[index].Question;
                            break;
                        case FindDetailEnum.Explain:
                            contentForSelectAndPlace = exam.ChildExams[groupIndex].Questions[index].ExplanationReference;
                            break;
                    }
                    string resultForSelectAndPlace = string.Empty;
                    using (var rtb = new RichTextBox())
                    {
                        rtb.Rtf = contentForSelectAndPlace;

                        rtb.SelectionStart = position;
                        rtb.SelectionLength = length;
                        rtb.SelectedText = replaceText;

                        resultForSelectAndPlace = rtb.Rtf;
                    }
                    switch (findDetail)
                    {
                        case FindDetailEnum.Question:
                            exam.ChildExams[groupIndex].Questions[index].Question = resultForSelectAndPlace;
                            break;
                        case FindDetailEnum.Explain:
                            exam.ChildExams[groupIndex].Questions[index].ExplanationReference = resultForSelectAndPlace;
                            break;
                    }
                    break;
                // Hot-area questions follow the select-and-place steps: question text or
                // explanation only.
                case SearchTypeEnum.HotArea:
                    string contentForHotArea = string.Empty;
                    switch (findDetail)
                    {
                        case FindDetailEnum.Question:
                            contentForHotArea = exam.ChildExams[groupIndex].Questions[index].Question;
                            break;
                        case FindDetailEnum.Explain:
                            contentForHotArea = exam.ChildExams[groupIndex].Questions[index].ExplanationReference;
                            break;
                    }
                    string resultForHotArea = string.Empty;
                    using (var rtb = new RichTextBox())
                    {
                        rtb.Rtf = contentForHotArea;

                        rtb.SelectionStart = position;
                        rtb.SelectionLength = length;
                        rtb.SelectedText = replaceText;

                        resultForHotArea = rtb.Rtf;
                    }
                    switch (findDetail)
                    {
                        case FindDetailEnum.Question:
                            exam.ChildExams[groupIndex].Questions[index].Question = resultForHotArea;
                            break;
                        case FindDetailEnum.Explain:
                            exam.ChildExams[groupIndex].Questions[index].ExplanationReference = resultForHotArea;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces every hit in listSearchEntiy from the current search position to the end of the
        /// list. Each entry is passed to GetSearchEntity, its texts are searched with
        /// Rtf2Html.AllIndexesOf, and each hit goes to ReplaceAndSetData_New. index_select keeps
        /// the last entry where anything was replaced, and that entry's tree node is selected at
        /// the end.
        /// </summary>
        private void findDown_ReplaceAll(string text, string replaceText, RichTextBoxFinds rtbFindType)
        {
            int index_location = 0;
            int index_select = -1;
            // With a current search position, the walk starts at the entry for that group and
            // question. If no entry matches, or there is no position, it starts at entry 0.
            // Entries before the start are not changed.
            if (indexOfGroupSearch != -1 || indexOfQuestionSearch != -1)
            {
                var selected = listSearchEntiy.Where(x => x.GroupExamIndex == indexOfGroupSearch && x.Index == indexOfQuestionSearch).FirstOrDefault();
                if (selected != null)
                {
                    index_location = listSearchEntiy.IndexOf(selected);
                }
            }
            if (index_location <= listSearchEntiy.Count)
            {
                for (int i = index_location; i < listSearchEntiy.Count; i++)
                {
                    var entity = listSearchEntiy[i];
                    // GetSearchEntity is called by ref on each entry before its Content, Choices
                    // and Explain are read.
                    GetSearchEntity(ref entity);
                    switch (entity.Type)
                    {
                        case SearchTypeEnum.Exam:
                            var allIndexsExam = Rtf2Html.AllIndexesOf(entity.Content, text, rtbFindType);
                            if (allIndexsExam != null && allIndexsExam.Count > 0)
                            {
                                // Hits are replaced from the last to the first so the earlier
                                // positions stay right. With hits at 2 and 10 and "cat" to
                                // "horse", replacing at 10 first leaves 2 valid; replacing at 2
                                // first would move the second hit to 12.
                                for (int ii = allIndexsExam.Count - 1; ii >= 0; ii--)
                                {
                                    ReplaceAndSetData_New(SearchTypeEnum.Exam, FindDetailEnum.Question, entity.GroupExamIndex, entity.Index, 0, allIndexsExam[ii], text.Length, replaceText);
                                }
                                index_select = i;
                            }
                            break;
                        case SearchTypeEnum.CaseStudy:
                            var allIndexsCaseStudy = Rtf2Html.AllIndexesOf(entity.Content, text, rtbFindType);
                            if (allIndexsCaseStudy != null && allIndexsCaseStudy.Count > 0)
                            {
                                for (int ii = allIndexsCaseStudy.Count - 1; ii >= 0; ii--)
                                {
                                    ReplaceAndSetData_New(SearchTypeEnum.CaseStudy, FindDetailEnum.Question, entity.GroupExamIndex, entity.Index, 0, allIndexsCaseStudy[ii], text.Length, replaceText);
                                }
                                index_select = i;
                            }
                            break;
                        // For question entries entity.Index counts from 1, because 0 stands for
                        // the group itself. Index - 1 is therefore the question's place in
                        // Questions.
                        case SearchTypeEnum.MultipleChoice:
                            var allIndexsMultipleChoice = Rtf2Html.AllIndexesOf(entity.Content, text, rtbFindType);
                            if (allIndexsMultipleChoice != null && allIndexsMultipleChoice.Count > 0)
                            {
                                for (int ii = allIndexsMultipleChoice.Count - 1; ii >= 0; ii--)
                                {
                                    ReplaceAndSetData_New(SearchTypeEnum.MultipleChoice, FindDetailEnum.Question, entity.GroupExamIndex, entity.Index - 1, 0, allIndexsMultipleChoice[ii], text.Length, replaceText);
                                }
                                index_select = i;
                            }
                            #region multiple choice
                            // Each choice is searched on its own. ic is both its place in
                            // entity.Choices and the choice index written back, and its hit
                            // positions count from the start of that choice's text.
                            if (entity.Choices != null && entity.Choices.Count > 0)
                            {
                                for (int ic = 0; ic < entity.Choices.Count; ic++)
                                {
                                    var allIndexsChoice = Rtf2Html.AllIndexesOf(entity.Choices[ic], text, rtbFindType);
                                    if (allIndexsChoice != null && allIndexsChoice.Count > 0)
                                    {
                                        for (int ii = allIndexsChoice.Count - 1; ii >= 0; ii--)
                                        {
                                            ReplaceAndSetData_New(SearchTypeEnum.MultipleChoice, FindDetailEnum.Choice, entity.GroupExamIndex, entity.Index - 1, ic, allIndexsChoice[ii], text.Length, replaceText);
                                        }
                                        index_select = i;
                                    }
                                }
                            }
                            #endregion
                            // The explanation is searched in entity.Explain and written back to
                            // ExplanationReference.
                            var allIndexesExplain = Rtf2Html.AllIndexesOf(entity.Explain, text, rtbFindType);
                            if (allIndexesExplain != null && allIndexesExplain.Count > 0)
                            {
                                for (int ii = allIndexesExplain.Count - 1; ii >= 0; ii--)
                                {
                                    ReplaceAndSetData_New(SearchTypeEnum.MultipleChoice, FindDetailEnum.Explain, entity.GroupExamIndex, entity.Index - 1, 0, allIndexesExplain[ii], text.Length, replaceText);
                                }
                                index_select = i;
                            }
                            break;
                        // Select-and-place entries have no choices, so only the question text and
                        // the explanation are replaced.
                        case SearchTypeEnum.SelectAndPlace:
                            var allIndexsSelectAndPlace = Rtf2Html.AllIndexesOf(entity.Content, text, rtbFindType);
                            if (allIndexsSelectAndPlace != null && allIndexsSelectAndPlace.Count > 0)
                            {
                                for (int ii = allIndexsSelectAndPlace.Count - 1; ii >= 0; ii--)
                                {
                                    ReplaceAndSetData_New(SearchTypeEnum.SelectAndPlace, FindDetailEnum.Question, entity.GroupExamIndex, entity.Index - 1, 0, allIndexsSelectAndPlace[ii], text.Length, replaceText);
                                }
                                index_select = i;
                            }

                            var allIndexesExplain_SuS = Rtf2Html.AllIndexesOf(entity.Explain, text, rtbFindType);
                            if (allIndexesExplain_SuS != null && allIndexesExplain_SuS.Count > 0)
                            {
                                for (int ii = allIndexesExplain_SuS.Count - 1; ii >= 0; ii--)
                                {
                                    ReplaceAndSetData_New(SearchTypeEnum.SelectAndPlace, FindDetailEnum.Explain, entity.GroupExamIndex, entity.Index - 1, 0, allIndexesExplain_SuS[ii], text.Length, replaceText);
                                }
                                index_select = i;
                            }
                            break;
                        // Hot-area entries take the same two steps as select-and-place.
                        case SearchTypeEnum.HotArea:
                            var allIndexsHotArea = Rtf2Html.AllIndexesOf(entity.Content, text, rtbFindType);
                            if (allIndexsHotArea != null && allIndexsHotArea.Count > 0)
                            {
                                for (int ii = allIndexsHotArea.Count - 1; ii >= 0; ii--)
                                {
                                    ReplaceAndSetData_New(SearchTypeEnum.HotArea, FindDetailEnum.Question, entity.GroupExamIndex, entity.Index - 1, 0, allIndexsHotArea[ii], text.Length, replaceText);
                                }
                                index_select = i;
                            }

                            var allIndexesExplain_HoA = Rtf2Html.AllIndexesOf(entity.Explain, text, rtbFindType);
                            if (allIndexesExplain_HoA != null && allIndexesExplain_HoA.Count > 0)
                            {
                                for (int ii = allIndexesExplain_HoA.Count - 1; ii >= 0; ii--)
                                {
                                    ReplaceAndSetData_New(SearchTypeEnum.HotArea, FindDetailEnum.Explain, entity.GroupExamIndex, entity.Index - 1, 0, allIndexesExplain_HoA[ii], text.Length, replaceText);
                                }
                                index_select = i;
                            }
                            break;
                        default:
                            break;
                    }

                }
            }

            //set node after replace - all
            if (index_select >= 0)
            {
                // This runs only when some entry had a hit; with none, the tree selection is left
                // as it was.
                var entity_select = listSearchEntiy[index_select];
                if (entity_select != null)
                {
                    // Clearing first makes the next assignment a change even if the same node is
                    // chosen again, so its editor is loaded again with the replaced text.
                    treeView1.SelectedNode = null;
                    // The exam's own description (GroupExamIndex -1) belongs to the root. Index 0
                    // marks the group itself; higher values select question Index - 1 beneath it.
                    if (entity_select.GroupExamIndex < 0)
                    {
                        treeView1.SelectedNode = treeView1.Nodes[0];
                    }
                    else if (entity_select.Index > 0)
                    {
                        treeView1.SelectedNode = treeView1.Nodes[0].Nodes[entity_select.GroupExamIndex].Nodes[entity_select.Index - 1];
                    }
                    else
                    {
                        treeView1.SelectedNode = treeView1.Nodes[0].Nodes[entity_select.GroupExamIndex];
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as replaceAll_old. It starts the recursive walk from the selected node and,
        /// once replaceDone is set, selects the last recorded group or question and refreshes the
        /// buttons and tree colors.
        /// </summary>
        private void replaceAll(string text, string replaceText, RichTextBoxFinds rtbFindType)
        {
            var cNode = this.treeView1.SelectedNode;
            this.findAllAction(text, replaceText, rtbFindType, cNode.Level, cNode.Index);
            if (replaceDone == true)
            {
                treeView1.SelectedNode = null;
                // For example, lastExamFound 2 with lastQuestionFound -1 selects the third group.
                if (lastExamFound == -1 && lastQuestionFound == -1)
                {
                    treeView1.SelectedNode = treeView1.Nodes[0];
                }
                else if (lastExamFound != -1 && lastQuestionFound == -1)
                {
                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[lastExamFound];
                }
                else
                {
                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[lastExamFound].Nodes[lastQuestionFound];
                }
                listSelectedNode.Clear();
                listSelectedNode.Add(treeView1.SelectedNode);
                this.currentParent = treeView1.SelectedNode.Parent;
                showHideButton(treeView1.SelectedNode);
                drawColor();
                configButtonNode();
                showNotFoundMessage(text);
            }
        }

        /// <summary>
        /// Entry point for both Replace and Replace All. Replace All runs findDown_ReplaceAll over
        /// the search list and then shows a message. A single Replace writes the current hit from
        /// searchContext back into the exam through the editor that shows it, then calls findAction
        /// for the same text.
        /// </summary>
        private void replaceDelegate(string text, string replaceText, RichTextBoxFinds rtbFindType, bool isReplaceAll)
        {
            // Length change per replacement, e.g. "cat" to "horse" gives 2. It is held only while
            // Replace All runs and is set back to 0 afterwards.
            difference_text_length = replaceText.Length - text.Length;
            if (isReplaceAll)
            {
                findDown_ReplaceAll(text, replaceText, rtbFindType);

                // The message box gets a temporary TopMost owner so it shows above other windows;
                // using disposes that form once the box is closed.
                using (Form owner = new Form(){ TopMost = true })
                {
                    MessageBox.Show(owner, "Replace All Success", Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                difference_text_length = 0;
            }
            else
            {
                // With no searchContext nothing is written, but findAction still runs below.
                if (this.searchContext != null)
                {
                    var context = this.searchContext;
                    switch (context.Type)
                    {
                        case SearchTypeEnum.Exam:
                            string contentForExam = this.formExam.Replace(this.searchContext, replaceText);
                            // An empty result means no hit was shown to replace, as after "not
                            // found"; the text is then kept.
                            if (contentForExam != string.Empty)
                                exam.Description = contentForExam;
                            break;
                        case SearchTypeEnum.CaseStudy:
                            string contentForCaseStudy = this.CaseStudyProcessReplace(this.searchContext, replaceText);
                            if (contentForCaseStudy != string.Empty)
                                exam.ChildExams[context.GroupExamIndex].Description = contentForCaseStudy;
                            break;
                        // For questions context.Index counts from 1, so Index - 1 picks the
                        // question. The editor's result is stored in the field named by
                        // FindDetail, and Index_Choice picks the answer for Choice.
                        case SearchTypeEnum.MultipleChoice:
                            string contentForMultipleChoice = this.formSearchMultipleChoice.Replace(this.searchContext, replaceText);
                            switch (context.FindDetail)
                            {
                                case FindDetailEnum.Question:
                                    exam.ChildExams[context.GroupExamIndex].Questions[context.Index - 1].Question = contentForMultipleChoice;
                                    break;
                                case FindDetailEnum.Explain:
                                    exam.ChildExams[context.GroupExamIndex].Questions[context.Index - 1].ExplanationReference = contentForMultipleChoice;
                                    break;
                                case FindDetailEnum.Choice:
                                    ((MultipleChoiceQuestion)exam.ChildExams[context.GroupExamIndex].Questions[context.Index - 1]).Choices[context.Index_Choice] = contentForMultipleChoice;
                                    break;
                            }
                            break;
                        // Select-and-place and hot area write back only the question text or the
                        // explanation.
                        case SearchTypeEnum.SelectAndPlace:
                            string contentForSelectAndPlace = this.formSelectAndPlaceQuestion.Replace(this.searchContext, replaceText);
                            switch (context.FindDetail)
                            {
                                case FindDetailEnum.Question:
                                    exam.ChildExams[context.GroupExamIndex].Questions[context.Index - 1].Question = contentForSelectAndPlace;
                                    break;
                                case FindDetailEnum.Explain:
                                    exam.ChildExams[context.GroupExamIndex].Questions[context.Index - 1].ExplanationReference = contentForSelectAndPlace;
                                    break;
                            }
                            break;
                        case SearchTypeEnum.HotArea:
                            string contentForHotArea = this.formHotAreaQuestion.Replace(this.searchContext, replaceText);
                            switch (context.FindDetail)
                            {
                                case FindDetailEnum.Question:
                                    exam.ChildExams[context.GroupExamIndex].Questions[context.Index - 1].Question = contentForHotArea;
                                    break;
                                case FindDetailEnum.Explain:
                                    exam.ChildExams[context.GroupExamIndex].Questions[context.Index - 1].ExplanationReference = contentForHotArea;
                                    break;
                            }
                            break;
                    }
                }
                // findAction runs after any write-back, with the same text and options.
                this.findAction(text, rtbFindType, true);
            }
        }

        /// <summary>
        /// Single Replace first calls findAction and then puts replaceText over the selection in
        /// lastControl, so the text replaced is whatever that find left selected. insertText then
        /// gets the edited control and rtbTypeName. Replace All goes through replaceAll.
        /// </summary>
        private void replaceDelegate_old(string text, string replaceText, RichTextBoxFinds rtbFindType, bool isReplaceAll)
        {
            if (isReplaceAll)
            {
                replaceAll(text, replaceText, rtbFindType);
            }
            else
            {
                this.findAction(text, rtbFindType, true);
                if (lastControl is AutoHeightRichTextBox || lastControl is RichTextBox)
                {
                    if (((RichTextBox)lastControl).SelectedText != null)
                    {
                        ((RichTextBox)lastControl).SelectedText = replaceText;
                        insertText(lastControl, rtbTypeName);
                    }
                }
            }
        }

        private void insertPictureFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            insertPictureFromFile();
        }

        private void toolStripButton12_Click(object sender, EventArgs e)
        {
            insertPictureFromFile();
        }

        /// <summary>
        /// Loads the chosen image file as a Bitmap, places it on the clipboard and pastes it into
        /// rtb. SetDataObject with true keeps the data on the clipboard after the program exits,
        /// and the clipboard's earlier content is replaced. Nothing happens if the dialog is
        /// cancelled, and nothing is pasted if rtb reports it cannot paste the bitmap format.
        /// </summary>
        private void insertPictureFromFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Image Files(*.jpg; *.jpeg; *.gif; *.png; *.bmp)|*.jpg; *.jpeg; *.gif; *.png; *.bmp";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Image image = new Bitmap(dialog.FileName);
                    Clipboard.SetDataObject(image, true);

                    DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);

                    if (this.rtb.CanPaste(format))
                    {
                        this.rtb.Paste(format);
                    }
                }
            }
        }

        private void toolStripButton13_Click(object sender, EventArgs e)
        {
            examExplorer();
        }

        private void examExplorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            examExplorer();
        }

        /// <summary>
        /// The explorer command only calls clickOutControl.
        /// </summary>
        private void examExplorer()
        {
            clickOutControl();
        }

        private void propetiesWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            propertiesWindow();
        }

        private void toolStripButton14_Click(object sender, EventArgs e)
        {
            propertiesWindow();
        }

        /// <summary>
        /// The properties command also only calls clickOutControl.
        /// </summary>
        private void propertiesWindow()
        {
            clickOutControl();
        }

        private void newQuestionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As the toolbar's New Question: with a question selected, the new one goes to its
            // group.
            toolStripButton16_Click(sender, e);
        }

        private void newExamToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Groups always go under the root, whichever node is selected.
            createNewExamNode(treeView1.Nodes[0], 0, 0, "");
        }

        /// <summary>
        /// Moves each selected node one step up (direction 0), in list order. count is read before
        /// the loop.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int count = listSelectedNode.Count;
            for (int i = 0; i < count; i++)
            {
                moveNode(listSelectedNode[i], 0, true);
            }
        }

        /// <summary>
        /// Move Down walks listSelectedNode from its last entry to its first, the reverse of Move
        /// Up's order, and passes direction 1.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int count = listSelectedNode.Count;
            for (int i = 0; i < count; i++)
            {
                moveNode(listSelectedNode[count - 1 - i], 1, true);
            }
        }

        /// <summary>
        /// All selected nodes are passed together to moveNodeTo.
        /// </summary>
        private void moveToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            moveNodeTo(listSelectedNode, true);
        }

        private void previousItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            previousItem();
        }

        private void nextItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nextItem();
        }

        /// <summary>
        /// clickOutControl runs before the dialog opens. On OK, frmGoTo.child is the group index
        /// and frmGoTo.question the question index, with -1 meaning the group itself. The chosen
        /// node becomes the only entry of listSelectedNode and currentParent becomes its parent.
        /// The dialog is disposed whatever the result.
        /// </summary>
        private void goToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clickOutControl();
            frmGoTo frmGoTo = new frmGoTo(exam);
            if (frmGoTo.ShowDialog() == DialogResult.OK)
            {
                listSelectedNode.Clear();
                if (frmGoTo.question == -1)
                {
                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[frmGoTo.child];
                }
                else
                {
                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[frmGoTo.child].Nodes[frmGoTo.question];
                }
                listSelectedNode.Add(treeView1.SelectedNode);
                this.currentParent = treeView1.SelectedNode.Parent;
            }
            frmGoTo.Dispose();
        }

        /// <summary>
        /// Enables or disables the font, size, alignment and style controls together. Enabling also
        /// resets them to the first font, the third size item and left alignment, with no bold,
        /// italic or underline. Disabling leaves their values as they are.
        /// </summary>
        private void textFormatButton(bool isShow)
        {
            this.toolStripComboBox1.Enabled = isShow;
            this.toolStripComboBox2.Enabled = isShow;
            this.leftAlignToolStripButton.Enabled = isShow;
            this.rightAlignToolStripButton.Enabled = isShow;
            this.centerAlignToolStripButton.Enabled = isShow;
            this.boldStripButton.Enabled = isShow;
            this.italicStripButton.Enabled = isShow;
            this.underLineStripButton.Enabled = isShow;
            if (isShow)
            {
                this.toolStripComboBox1.SelectedIndex = 0;
                this.toolStripComboBox2.SelectedIndex = 2;
                this.leftAlignToolStripButton.Checked = true;
                this.rightAlignToolStripButton.Checked = false;
                this.centerAlignToolStripButton.Checked = false;
                this.boldStripButton.Checked = false;
                this.italicStripButton.Checked = false;
                this.underLineStripButton.Checked = false;
            }
        }

        /// <summary>
        /// These reset helpers drop the editor or box kept for the current search hit. The
        /// multiple-choice, select-and-place and hot-area helpers only clear the reference.
        /// </summary>
        private void ResetSelectionSearch_MultipleChoice()
        {
            this.formSearchMultipleChoice = null;
        }
        private void ResetSelectionSearch_SelectAndPlace()
        {
            this.formSelectAndPlaceQuestion = null;
        }
        private void ResetSelectionSearch_HotArea()
        {
            this.formHotAreaQuestion = null;
        }
        /// <summary>
        /// The case-study box has its current selection colored black on white and then deselected
        /// before the reference is dropped. A null box is only set to null again.
        /// </summary>
        private void ResetSelectionSearch_CaseStudy()
        {
            if (this.rtbCaseStudy != null)
            {
                this.rtbCaseStudy.SelectionColor = Color.Black;
                this.rtbCaseStudy.SelectionBackColor = Color.White;
                this.rtbCaseStudy.DeselectAll();
            }
            this.rtbCaseStudy = null;
        }
        /// <summary>
        /// formExam clears its own selection through ClearSelection before it is dropped; a null
        /// formExam is passed over.
        /// </summary>
        private void ResetSelectionSearch_Exam()
        {
            if (this.formExam != null)
            {
                this.formExam.ClearSelection();
            }
            this.formExam = null;
        }
    }
}
