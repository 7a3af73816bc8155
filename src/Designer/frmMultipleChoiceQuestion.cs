/*
 * Edits and previews one multiple-choice question of an Exam, located by a child-exam index and a
 * question index, on two tabs: an edit tab with the question, one row per choice and an
 * explanation, and a preview tab that mirrors them. Each choice is spread over five parallel
 * panels (edit text, edit check or radio, delete icon, preview text panel, preview check), and
 * controls in those panels are paired only by TabIndex, which holds the zero-based choice index.
 * Edits, focus, selection and answer clicks are passed out through frmMain delegates; the only
 * model writes here are sorting the stored answer list and removing an unchecked answer from it.
 * The constructor builds the rows for the first question, and AutoLoadQuestionSame reuses them for
 * another one by growing or shrinking the rows. Search, Replace and find highlight, edit and
 * locate text for a SearchContext supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;
using TaldenexGo_Libs.Entity;
using TaldenexGo_Libs;
using QuateRen;
using MultipleChoiceQuestion = QuateRen_Core.Models.MultipleChoiceQuestion;

namespace Designer
{
    public partial class frmMultipleChoiceQuestion : Form
    {
        /// <summary>
        /// Callbacks into frmMain, all set by the constructor and invoked without null checks, so
        /// each one passed in must be non-null. The string passed with focus changes
        /// ("QuestionContent", "QuestionChoice", "QuestionDescript") labels which part of the
        /// question the control belongs to.
        /// </summary>
        public frmMain.FocusOnControlDelegate FocusOnControlCallback;
        public frmMain.CheckedChangeDelegate CheckedChangeCallback;
        public frmMain.TextChangeDelegate TextChangeDelegateCallback;
        public frmMain.SelectionChangedDelegate SelectionChangedDelegateCallBack;
        public frmMain.DeleteChoiceDelegate DeleteChoiceDelegateCallBack;
        public frmMain.AddChoiceDelegate AddChoiceDelegateCallBack;

        /// <summary>
        /// Number of choice rows the controls were last built for; the update methods treat it as
        /// the count of rows present and add or remove the difference from it.
        /// </summary>
        public int NumberOfChoices = 0;
        /// <summary>
        /// Answer type of the loaded question as text; "SingleSelect" gives radio buttons and any
        /// other value gives check boxes.
        /// </summary>
        public string ChoiceType;
        /// <summary>
        /// Answer type the selection controls were last built with; updateChoiceList_AutoUpdate
        /// rebuilds them only when the new type differs from it.
        /// </summary>
        public string OldChoiceType;
        /// <summary>
        /// Every model read in this form goes through
        /// databaseSample.ChildExams[objectParentIndex].Questions[objectIndex] and casts that entry
        /// to MultipleChoiceQuestion, so the index pair must point at a multiple-choice question.
        /// </summary>
        public Exam databaseSample;
        public int objectParentIndex;
        public int objectIndex;
        /// <summary>
        /// When its Type is MultipleChoice, FindDetail picks the question, the explanation or one
        /// choice (by Index_Choice), and CurrentPosition and Length give the match to highlight.
        /// </summary>
        public SearchContext searchContext;
        public frmMultipleChoiceQuestion(frmMain.FocusOnControlDelegate FocusOnControlCallbackFn,
            frmMain.CheckedChangeDelegate CheckedChangeCallbackFn,
            frmMain.TextChangeDelegate TextChangeDelegateCallbackfn,
            frmMain.SelectionChangedDelegate SelectionChangedDelegateCallbackfn,
            Exam sampleDBFromMain,
            int parentIndex,
            int nodeIndex, SearchContext _searchContext, frmMain.DeleteChoiceDelegate DeleteChoiceDelegateFn, frmMain.AddChoiceDelegate AddChoiceDelegateFn)
        {
            // InitializeComponent must run first so the designer controls exist; the fields are
            // then set before configLayout, which reads the question through them.
            InitializeComponent();
            FocusOnControlCallback = FocusOnControlCallbackFn;
            CheckedChangeCallback = CheckedChangeCallbackFn;
            TextChangeDelegateCallback = TextChangeDelegateCallbackfn;
            databaseSample = sampleDBFromMain;
            this.objectParentIndex = parentIndex;
            this.objectIndex = nodeIndex;
            SelectionChangedDelegateCallBack = SelectionChangedDelegateCallbackfn;
            this.searchContext = _searchContext;
            DeleteChoiceDelegateCallBack = DeleteChoiceDelegateFn;
            AddChoiceDelegateCallBack = AddChoiceDelegateFn;
            // configLayout sets NumberOfChoices and ChoiceType, which createListChoice needs; the
            // add button is created after the choices so it docks below them, and the search
            // highlight is applied last, once all the text is loaded.
            configLayout();
            createListChoice();
            createButtonAddChoice();
            GenSearchContext();
        }

        /// <summary>
        /// Shows another question in the same form instance. The order matters:
        /// configLayout_AutoUpdate sets ChoiceType to the new question's type,
        /// updateChoiceList_AutoUpdate still sees the old NumberOfChoices and OldChoiceType so it
        /// can work out how many rows to add or remove and whether to rebuild the selection
        /// controls, and only then are both fields moved to the new values.
        /// </summary>
        public void AutoLoadQuestionSame(Exam sampleDBFromMain, int parentIndex, int nodeIndex, SearchContext _searchContext)
        {
            // When this actually changes the tab, tabControl1_Selected resets the preview colors
            // and tabControl1_SelectedIndexChanged makes the preview boxes editable.
            tabControl1.SelectedTab = tabPage1;
            databaseSample = sampleDBFromMain;
            this.objectParentIndex = parentIndex;
            this.objectIndex = nodeIndex;
            this.searchContext = _searchContext;
            configLayout_AutoUpdate();
            MultipleChoiceQuestion multiQuestionTemp = (MultipleChoiceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex];
            // The target row count is Choices.Count, e.g. going from a 4-choice question to one
            // with 2 choices removes 2 rows; ChoiceType is compared against OldChoiceType inside.
            updateChoiceList_AutoUpdate(0, multiQuestionTemp.Choices.Count, ChoiceType, multiQuestionTemp.CorrectAnswers, multiQuestionTemp);
            NumberOfChoices = multiQuestionTemp.NumberOfChoices;
            OldChoiceType = ChoiceType;
            this.GenSearchContext();
        }

        /// <summary>
        /// Moves the highlight to a new match: the old highlight is reset to black on white, then
        /// GenSearchContext paints the match described by the new context.
        /// </summary>
        public void Search(SearchContext _searchContext)
        {
            this.searchContext = _searchContext;
            // When the search condition changed, the whole text is selected so the reset clears
            // every earlier highlight; otherwise only the current selection is reset, which is
            // normally the previous match left selected by GenSearchContext.
            if (searchContext.IsChangeCondition)
            {
                rtbQuestion.SelectAll();
                rtbDescription.SelectAll();
            }
            rtbQuestion.SelectionColor = Color.Black;
            rtbQuestion.SelectionBackColor = Color.White;
            rtbQuestion.DeselectAll();
            rtbDescription.SelectionColor = Color.Black;
            rtbDescription.SelectionBackColor = Color.White;
            rtbDescription.DeselectAll();

            // Choice boxes get the same reset; the Add Choice panel in this collection is skipped
            // by the type test.
            foreach (Control questionContent in panelQuestionContent.Controls)
            {
                if (questionContent is AutoHeightRichTextBox)
                {
                    if (searchContext.IsChangeCondition)
                    {
                        ((AutoHeightRichTextBox)questionContent).SelectAll();
                    }
                    ((AutoHeightRichTextBox)questionContent).SelectionColor = Color.Black;
                    ((AutoHeightRichTextBox)questionContent).SelectionBackColor = Color.White;
                    ((AutoHeightRichTextBox)questionContent).DeselectAll();
                }
            }
            GenSearchContext();
        }

        /// <summary>
        /// Replaces the selected text, normally the highlighted match, with textReplace in the box
        /// chosen by the context and returns that box's whole Rtf for the caller to store. Colors
        /// are reset first so the inserted text is black on white instead of taking on the
        /// highlight. Returns an empty string when the context is null or not MultipleChoice, has
        /// another FindDetail, or no choice box has TabIndex equal to Index_Choice.
        /// </summary>
        public string Replace(SearchContext _searchContext, string textReplace)
        {
            if (_searchContext != null && _searchContext.Type == SearchTypeEnum.MultipleChoice)
            {
                switch (_searchContext.FindDetail)
                {
                    case FindDetailEnum.Question:
                        rtbQuestion.SelectionColor = Color.Black;
                        rtbQuestion.SelectionBackColor = Color.White;
                        rtbQuestion.SelectedText = textReplace;
                        return rtbQuestion.Rtf;
                    case FindDetailEnum.Explain:
                        rtbDescription.SelectionColor = Color.Black;
                        rtbDescription.SelectionBackColor = Color.White;
                        rtbDescription.SelectedText = textReplace;
                        return rtbDescription.Rtf;
                    // Choice boxes are matched by TabIndex, which equals the choice's zero-based
                    // index.
                    case FindDetailEnum.Choice:
                        foreach (Control questionContent in panelQuestionContent.Controls)
                        {
                            if (questionContent.TabIndex == _searchContext.Index_Choice && questionContent is AutoHeightRichTextBox)
                            {
                                ((AutoHeightRichTextBox)questionContent).SelectionColor = Color.Black;
                                ((AutoHeightRichTextBox)questionContent).SelectionBackColor = Color.White;
                                ((AutoHeightRichTextBox)questionContent).SelectedText = textReplace;
                                return ((AutoHeightRichTextBox)questionContent).Rtf;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Highlights the context's match as a selection of Length characters from CurrentPosition,
        /// in white text on a blue back color. The selection is left in place, which Search relies
        /// on to reset it later; a null or non-MultipleChoice context does nothing.
        /// </summary>
        private void GenSearchContext()
        {
            if (searchContext != null && searchContext.Type == SearchTypeEnum.MultipleChoice)
            {
                switch (searchContext.FindDetail)
                {
                    case FindDetailEnum.Question:
                        rtbQuestion.SelectionStart = searchContext.CurrentPosition;
                        rtbQuestion.SelectionLength = searchContext.Length;
                        rtbQuestion.SelectionColor = Color.White;
                        rtbQuestion.SelectionBackColor = Color.FromArgb(0, 120, 215);
                        break;
                    case FindDetailEnum.Explain:
                        rtbDescription.SelectionStart = searchContext.CurrentPosition;
                        rtbDescription.SelectionLength = searchContext.Length;
                        rtbDescription.SelectionColor = Color.White;
                        rtbDescription.SelectionBackColor = Color.FromArgb(0, 120, 215);
                        break;
                    case FindDetailEnum.Choice:
                        foreach (Control questionContent in panelQuestionContent.Controls)
                        {
                            if (questionContent.TabIndex == searchContext.Index_Choice && questionContent is AutoHeightRichTextBox)
                            {
                                ((AutoHeightRichTextBox)questionContent).SelectionStart = searchContext.CurrentPosition;
                                ((AutoHeightRichTextBox)questionContent).SelectionLength = searchContext.Length;
                                ((AutoHeightRichTextBox)questionContent).SelectionColor = Color.White;
                                ((AutoHeightRichTextBox)questionContent).SelectionBackColor = Color.FromArgb(0, 120, 215);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        #region config layout

        /// <summary>
        /// Loads the question text, explanation, answer label and "Item n of m" label from the
        /// model, and sets NumberOfChoices and ChoiceType for createListChoice.
        /// </summary>
        private void configLayout()
        {
            NumberOfChoices = ((MultipleChoiceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex]).NumberOfChoices;
            ChoiceType = ((MultipleChoiceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex]).AnswerType.ToString();
            // Setting Rtf to text that is not valid RTF throws; the empty catch leaves the
            // question boxes as they were and lets loading go on.
            try
            {
                rtbQuestion.Rtf = databaseSample.ChildExams[objectParentIndex].Questions[objectIndex].Question;
                rtbQuestion.DeselectAll();
                lbQuestionContent.Rtf = databaseSample.ChildExams[objectParentIndex].Questions[objectIndex].Question;
            }
            catch
            {
            }

            // The explanation is assigned outside the try, so invalid RTF here throws out of the
            // method.
            rtbDescription.Rtf = databaseSample.ChildExams[objectParentIndex].Questions[objectIndex].ExplanationReference;
            rtbDescription.DeselectAll();
            lbDescription.Rtf = databaseSample.ChildExams[objectParentIndex].Questions[objectIndex].ExplanationReference;
            string answer = "";
            // CorrectAnswers holds zero-based choice indexes; a null list gives an empty answer
            // text.
            List<int> listAnswer = ((MultipleChoiceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex]).CorrectAnswers;
            if (listAnswer != null)
            {
                // Sort works in place on the stored list, so the model's order changes too. Each
                // index is shown as the name of index + 1, e.g. [2, 0] becomes [0, 2] and the
                // names for 1 and 3 are joined with no separator.
                listAnswer.Sort();
                foreach (int i in listAnswer)
                {
                    answer += Utils.convertNumberToTextName(i + 1);
                }
            }
            lbAnswer.Text = "Answer: " + answer;
            // objectIndex 0 in a child exam of 4 questions gives "Item 1 of 4".
            lbItemIndex.Text = "Item " + (objectIndex + 1).ToString() + " of " + databaseSample.ChildExams[objectParentIndex].Questions.Count.ToString();
        }

        /// <summary>
        /// Same loading as configLayout for a reused form, except that NumberOfChoices is left
        /// alone for AutoLoadQuestionSame to update after the rows are adjusted.
        /// </summary>
        private void configLayout_AutoUpdate()
        {
            ChoiceType = ((MultipleChoiceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex]).AnswerType.ToString();
            try
            {
                rtbQuestion.Rtf = databaseSample.ChildExams[objectParentIndex].Questions[objectIndex].Question;
                rtbQuestion.DeselectAll();
                lbQuestionContent.Rtf = databaseSample.ChildExams[objectParentIndex].Questions[objectIndex].Question;
            }
            catch
            {
                // The reused form shows no text rather than the previous question's.
                rtbQuestion.Clear();
                lbQuestionContent.Clear();
            }

            rtbDescription.Rtf = databaseSample.ChildExams[objectParentIndex].Questions[objectIndex].ExplanationReference;
            rtbDescription.DeselectAll();
            lbDescription.Rtf = databaseSample.ChildExams[objectParentIndex].Questions[objectIndex].ExplanationReference;
            string answer = "";
            List<int> listAnswer = ((MultipleChoiceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex]).CorrectAnswers;
            if (listAnswer != null)
            {
                listAnswer.Sort();
                foreach (int i in listAnswer)
                {
                    answer += Utils.convertNumberToTextName(i + 1);
                }
            }
            lbAnswer.Text = "Answer: " + answer;
            lbItemIndex.Text = "Item " + (objectIndex + 1).ToString() + " of " + databaseSample.ChildExams[objectParentIndex].Questions.Count.ToString();
        }

        #endregion

        #region config events

        /// <summary>
        /// Reports loss of focus and copies the explanation's final Rtf into the preview.
        /// </summary>
        private void rtbDescription_Leave(object sender, EventArgs e)
        {
            FocusOnControlCallback(false, rtbDescription, "QuestionDescript");
            lbDescription.Rtf = rtbDescription.Rtf;
        }

        private void rtbDescription_Enter(object sender, EventArgs e)
        {
            FocusOnControlCallback(true, rtbDescription, "QuestionDescript");
        }

        /// <summary>
        /// Each edit is passed out as the whole Rtf, and the preview copy is kept in step.
        /// </summary>
        private void rtbQuestion_TextChanged(object sender, EventArgs e)
        {
            TextChangeDelegateCallback(rtbQuestion.Rtf);
            lbQuestionContent.Rtf = rtbQuestion.Rtf;
        }

        private void rtbQuestion_Leave(object sender, EventArgs e)
        {
            FocusOnControlCallback(false, rtbQuestion, "QuestionContent");
            lbQuestionContent.Rtf = rtbQuestion.Rtf;
        }

        private void rtbQuestion_Enter(object sender, EventArgs e)
        {
            FocusOnControlCallback(true, rtbQuestion, "QuestionContent");
        }

        private void rtbDescription_TextChanged(object sender, EventArgs e)
        {
            TextChangeDelegateCallback(rtbDescription.Rtf);
            lbDescription.Rtf = rtbDescription.Rtf;

        }

        /// <summary>
        /// TextChanged handler for every choice box: passes its Rtf out, copies it into the preview
        /// box whose panel has the same TabIndex, and sets the matching edit check control to the
        /// box's height.
        /// </summary>
        private void getOutPutText(object sender, EventArgs e)
        {
            AutoHeightRichTextBox senderType = sender as AutoHeightRichTextBox;
            TextChangeDelegateCallback(senderType.Rtf);
            // panelPreviewChoice holds panelPreviewQuestion and panelPreviewCheck, both Panels;
            // only the per-choice Panels inside panelPreviewQuestion pass the Panel test, and each
            // holds one preview rich text box.
            foreach (var tp in panelPreviewChoice.Controls)
            {
                Panel tpAsPanel = (Panel)tp;
                foreach (Control item in tpAsPanel.Controls)
                {
                    if (item is Panel && item.TabIndex == senderType.TabIndex)
                    {
                        foreach (var tp2 in item.Controls)
                        {
                            AutoHeightRichTextBox tp2AsRichTextBox = (AutoHeightRichTextBox)tp2;
                            tp2AsRichTextBox.Rtf = senderType.Rtf;
                        }

                    }
                }
            }
            // panelCheckBox holds only check or radio controls, so TabIndex alone identifies the
            // row.
            foreach (Control item in panelCheckBox.Controls)
            {
                if (item.TabIndex == senderType.TabIndex)
                {
                    item.Height = senderType.Height;
                }
            }
        }

        /// <summary>
        /// Leave handler for a choice box: reports loss of focus, copies the Rtf into its preview
        /// box, then sets the preview check control's height to that of the preview panel holding
        /// the box so the two line up.
        /// </summary>
        private void leaveControl(object sender, EventArgs e)
        {
            FocusOnControlCallback.Invoke(false, (AutoHeightRichTextBox)sender, "QuestionChoice");
            AutoHeightRichTextBox thisSender = sender as AutoHeightRichTextBox;
            // item stays a fresh Control when no preview panel matches, and its height is then
            // used as it is.
            Control item = new Control();
            foreach (var tp in panelPreviewChoice.Controls)
            {
                Panel tpAsPanel = (Panel)tp;
                foreach (Control itemPanel in tpAsPanel.Controls)
                {
                    if (itemPanel is Panel && itemPanel.TabIndex == thisSender.TabIndex)
                    {
                        foreach (var tp2 in itemPanel.Controls)
                        {
                            AutoHeightRichTextBox tp2AsRichTextBox = (AutoHeightRichTextBox)tp2;
                            tp2AsRichTextBox.Rtf = thisSender.Rtf;
                            item = itemPanel;
                        }

                    }
                }
            }
            // Only check or radio controls in panelPreviewCheck pass this test; the per-choice
            // Panels in panelPreviewQuestion are skipped.
            foreach (var tp in panelPreviewChoice.Controls)
            {
                Panel tpAsPanel = (Panel)tp;
                foreach (Control itemPanel in tpAsPanel.Controls)
                {
                    if (itemPanel is CheckBox || itemPanel is RadioButton)
                    {
                        if (itemPanel.TabIndex == thisSender.TabIndex)
                        {
                            itemPanel.Height = item.Height;
                        }
                    }
                }
            }
        }

        private void enterControl(object sender, EventArgs e)
        {
            FocusOnControlCallback.Invoke(true, (AutoHeightRichTextBox)sender, "QuestionChoice");
        }

        private void selectionChange(object sender, EventArgs e)
        {
            SelectionChangedDelegateCallBack((AutoHeightRichTextBox)sender);
        }


        #endregion

        #region create controls
        /// <summary>
        /// Adjusts the rows after a count or answer type change. With type 0, numberOfChange is the
        /// new choice count and rows are added or removed relative to NumberOfChoices, which this
        /// method does not update; any other type rebuilds the selection controls for newType when
        /// it differs from ChoiceType. The add button is removed first and recreated last so it
        /// stays below the choices.
        /// </summary>
        public void updateChoiceList(int type, int numberOfChange, string newType, List<int> listAnswer)
        {
            // Layout is suspended so the many add and remove calls do not lay out panelChoice
            // again each time.
            panelChoice.SuspendLayout();
            deleteButtonAddChoice();
            if (type == 0)
            {
                int typeAnswer = ChoiceType == "SingleSelect" ? 0 : 1;
                // E.g. NumberOfChoices 3 and numberOfChange 5 give offSet 2, adding rows with
                // TabIndex 3 and 4; the new rows start empty because isChangedNumber is true.
                int offSet = numberOfChange - NumberOfChoices;
                if (offSet > 0)
                {
                    for (int i = 0; i < offSet; i++)
                    {
                        createAutoHeightRichTextBox(i, panelQuestionContent, NumberOfChoices, true);
                        createSelectType(typeAnswer, i, panelCheckBox, NumberOfChoices, true);
                        createLabel(i, panelPreviewQuestion, true, NumberOfChoices);
                        createSelectType(typeAnswer, i, panelPreviewCheck, NumberOfChoices, false, true);
                    }
                }
                else
                {
                    // Each control is brought to front when created, so with Top docking the
                    // newest row sits at collection index 0; removing indexes offSet-1 down to 0
                    // drops the last offSet rows. E.g. going from 5 to 3 choices removes index 1
                    // then index 0, the rows with TabIndex 3 and 4.
                    offSet = Math.Abs(offSet);
                    for (int i = 0; i < offSet; i++)
                    {
                        panelQuestionContent.Controls.RemoveAt(offSet - 1 - i);
                        panelCheckBox.Controls.RemoveAt(offSet - 1 - i);
                        panelDelete.Controls.RemoveAt(offSet - 1 - i);
                        panelPreviewQuestion.Controls.RemoveAt(offSet - 1 - i);
                        panelPreviewCheck.Controls.RemoveAt(offSet - 1 - i);
                    }
                    // listAnswer is sorted in place before the names are joined.
                    string answerChange = "";
                    if (listAnswer != null)
                    {
                        listAnswer.Sort();
                        foreach (int i in listAnswer)
                        {
                            answerChange += Utils.convertNumberToTextName(i + 1);
                        }
                    }
                    lbAnswer.Text = "Answer: " + answerChange;
                }
            }
            else
            {
                if (newType != ChoiceType)
                {
                    // Only the selection controls change: both panels are cleared and rebuilt from
                    // index 0, the edit ones checked from the stored answers and each taking its
                    // height from the existing row with the same TabIndex.
                    int typeAnswer = newType == "SingleSelect" ? 0 : 1;
                    panelCheckBox.Controls.Clear();
                    panelPreviewCheck.Controls.Clear();
                    for (int i = 0; i < numberOfChange; i++)
                    {
                        createSelectType(typeAnswer, i, panelCheckBox, 0, true);
                        createSelectType(typeAnswer, i, panelPreviewCheck, 0, false, true);
                    }
                    // The controls now use newType, which the next reload compares against.
                    OldChoiceType = newType;
                }
                // Switching to single select clears the answers, so the answer text is rebuilt
                // from listAnswer.
                string answerType = "";
                if (listAnswer != null)
                {
                    foreach (int i in listAnswer)
                    {
                        answerType += Utils.convertNumberToTextName(i + 1);
                    }
                }
                lbAnswer.Text = "Answer: " + answerType;
            }
            createButtonAddChoice();
            panelChoice.ResumeLayout();
        }

        /// <summary>
        /// Reworks the existing rows for the question that configLayout_AutoUpdate just loaded:
        /// adds or removes rows to go from NumberOfChoices to numberOfChange, rebuilds the
        /// selection controls when newType differs from OldChoiceType, then fills every row's text,
        /// heights and checked state from multiQuestionTemp.
        /// </summary>
        public void updateChoiceList_AutoUpdate(int type, int numberOfChange, string newType, List<int> listAnswer, MultipleChoiceQuestion multiQuestionTemp)
        {
            panelChoice.SuspendLayout();
            deleteButtonAddChoice();
            // ChoiceType already holds the new question's type, so both added rows and rebuilt
            // controls use it.
            int typeAnswer = ChoiceType == "SingleSelect" ? 0 : 1;
            int offSet = numberOfChange - NumberOfChoices;
            if (offSet > 0)
            {
                for (int i = 0; i < offSet; i++)
                {
                    createAutoHeightRichTextBox(i, panelQuestionContent, NumberOfChoices, true);
                    createSelectType(typeAnswer, i, panelCheckBox, NumberOfChoices, true);
                    createLabel(i, panelPreviewQuestion, true, NumberOfChoices);
                    // The preview controls here take their height from the edit box; the fill loop
                    // below sets them to the preview panel heights.
                    createSelectType(typeAnswer, i, panelPreviewCheck, NumberOfChoices, false, false);
                }
            }
            else
            {
                offSet = Math.Abs(offSet);
                for (int i = 0; i < offSet; i++)
                {
                    panelQuestionContent.Controls.RemoveAt(offSet - 1 - i);
                    panelCheckBox.Controls.RemoveAt(offSet - 1 - i);
                    panelDelete.Controls.RemoveAt(offSet - 1 - i);
                    panelPreviewQuestion.Controls.RemoveAt(offSet - 1 - i);
                    panelPreviewCheck.Controls.RemoveAt(offSet - 1 - i);
                }
            }
            //convert from selectType to another selectType
            if (newType != OldChoiceType)
            {
                // Rebuilt controls cover every row from index 0, and the edit ones get their
                // checked state from the stored answers.
                panelCheckBox.Controls.Clear();
                panelPreviewCheck.Controls.Clear();
                for (int i = 0; i < numberOfChange; i++)
                {
                    createSelectType(typeAnswer, i, panelCheckBox, 0, true);
                    createSelectType(typeAnswer, i, panelPreviewCheck, 0, false, false);
                }
            }

            // For each row, the stored choice text goes into both the edit box and the preview
            // box, and the heights those boxes then take drive the matching controls in the other
            // panels. Choices must have at least numberOfChange entries, and a row with no
            // matching box leaves its height at 0.
            for (int i = 0; i < numberOfChange; i++)
            {
                int maxHeightOfRichText = 0;
                foreach (Control item in panelQuestionContent.Controls)
                {
                    if (item is AutoHeightRichTextBox && item.TabIndex == i)
                    {
                        ((AutoHeightRichTextBox)item).Rtf = multiQuestionTemp.Choices[i];
                        maxHeightOfRichText = ((AutoHeightRichTextBox)item).Height;
                    }
                }
                int maxHeightOfPanelPreview = 0;
                foreach (Control items in panelPreviewQuestion.Controls)
                {
                    if (items.TabIndex == i)
                    {
                        ((AutoHeightRichTextBox)items.Controls[0]).Rtf = multiQuestionTemp.Choices[i];
                        //check Max height of panel preview question to set for check box
                        maxHeightOfPanelPreview = ((Panel)items).Height;
                    }
                }
                foreach (Control items in panelPreviewCheck.Controls)
                {
                    if (items.TabIndex == i)
                    {
                        items.Height = maxHeightOfPanelPreview;
                    }
                }
                foreach (Control item in panelDelete.Controls)
                {
                    if (item.TabIndex == i)
                    {
                        item.Height = maxHeightOfRichText;
                        // Top padding is half the row height less 8, e.g. a 40-pixel row gives 12.
                        item.Padding = new Padding(5, (maxHeightOfRichText / 2) - 8, 0, 0);
                    }
                }
                // Checked state is set from the stored answers even when the controls were not
                // rebuilt, so the rows show the new question's answers.
                foreach (Control item in panelCheckBox.Controls)
                {
                    if (item.TabIndex == i)
                    {
                        item.Height = maxHeightOfRichText;
                        if (item is CheckBox)
                        {
                            ((CheckBox)item).Checked = boxChecked(item.TabIndex);
                        }
                        else
                        {
                            ((RadioButton)item).Checked = boxChecked(item.TabIndex);
                        }
                    }
                }
            }
            createButtonAddChoice();
            panelChoice.ResumeLayout();
        }

        /// <summary>
        /// Builds one row for every stored choice when the form is first created, with stored text
        /// and checks from the stored answers, and records the type the selection controls were
        /// built with.
        /// </summary>
        private void createListChoice()
        {
            int typeAnswer = ChoiceType == "SingleSelect" ? 0 : 1;
            OldChoiceType = ChoiceType;
            for (int i = 0; i < NumberOfChoices; i++)
            {
                // Within a row, the text box is created before its selection control and the
                // preview panel before the preview control, because createSelectType copies its
                // height from the control with the same TabIndex.
                createAutoHeightRichTextBox(i, panelQuestionContent, 0, false);
                createSelectType(typeAnswer, i, panelCheckBox, 0, true);
                createLabel(i, panelPreviewQuestion, false, 0);
                createSelectType(typeAnswer, i, panelPreviewCheck, 0, false, true);
            }
        }

        /// <summary>
        /// Adds the Add Choice button inside its own Top-docked panel in panelQuestionContent.
        /// </summary>
        private void createButtonAddChoice()
        {
            Panel panelButtonAdd = new Panel();
            panelButtonAdd.Dock = DockStyle.Top;
            panelButtonAdd.Parent = panelQuestionContent;
            panelButtonAdd.Height = 38;
            panelButtonAdd.Padding = new Padding(0, 5, 0, 5);
            // Being brought to front last makes it dock below all existing choice rows; a row
            // added later would dock below it, which is why callers remove it with
            // deleteButtonAddChoice before adding rows and recreate it afterwards.
            panelButtonAdd.BringToFront();

            Button button = new Button();
            button.Text = " Add Choice";
            button.Click += new EventHandler(clickAddButton);
            button.MouseEnter += new EventHandler(btnAdd_MouseEnter);
            button.MouseLeave += new EventHandler(btnAdd_MouseLeave);
            button.Dock = DockStyle.Left;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.Image = Properties.Resources.iconAdd16_2;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.TextAlign = ContentAlignment.MiddleRight;
            button.ForeColor = Color.FromArgb(255, 42, 91, 150);
            button.BackColor = Color.FromArgb(255, 233, 239, 251);
            button.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            button.Width = 116;
            button.Height = 28;
            button.Size = new Size(116, 28);

            button.Parent = panelButtonAdd;
            button.BringToFront();
        }

        /// <summary>
        /// Removes every Panel child of panelQuestionContent; the Add Choice panel is the one Panel
        /// this form puts there, and the choice boxes stay.
        /// </summary>
        private void deleteButtonAddChoice()
        {
            foreach (Control item in panelQuestionContent.Controls)
            {
                if (item is Panel)
                {
                    panelQuestionContent.Controls.Remove(item);
                }
            }
        }

        /// <summary>
        /// Creates one radio button (type 0) or check box (any other type) for choice index +
        /// startPos in the given panel. Controls in the edit panel get a click handler, while those
        /// in panelPreviewCheck are disabled and get none. isEnabled decides whether the checked
        /// state comes from the stored answers, and isPreview decides whether the height is copied
        /// from the preview panel or from the edit text box with the same TabIndex.
        /// </summary>
        private void createSelectType(int type, int index, Control control, int startPos, bool isEnabled, bool isPreview = false)
        {
            Control checkboxsType;
            // Named after choice index + startPos counted from 1, e.g. index 1 with startPos 3
            // takes the name for 5.
            string nameCheckBox = Utils.convertNumberToTextName(index + 1 + startPos);
            if (type == 0)
            {
                checkboxsType = new RadioButton();
                if (control != panelPreviewCheck)
                {
                    checkboxsType.Click += new EventHandler(clickRadioChanged);
                }
                else
                {
                    checkboxsType.Enabled = false;
                }
                if (isEnabled)
                    ((RadioButton)checkboxsType).Checked = boxChecked((index + startPos));
                ((RadioButton)checkboxsType).AutoSize = false;
            }
            else
            {
                checkboxsType = new CheckBox();
                if (control != panelPreviewCheck)
                {
                    checkboxsType.Click += new EventHandler(clickCheckedChanged);
                }
                else
                {
                    checkboxsType.Enabled = false;
                }
                if (isEnabled)
                    ((CheckBox)checkboxsType).Checked = boxChecked((index + startPos));
                ((CheckBox)checkboxsType).AutoSize = false;
            }

            int tableIndex = index + startPos;
            // currentHeight stays 0 when no partner exists yet; the 24-pixel MinimumSize below
            // keeps the control visible.
            int currentHeight = 0;
            if (isPreview)
            {
                foreach (Panel item in panelPreviewQuestion.Controls)
                {
                    if (item != null && item.TabIndex == tableIndex)
                    {
                        currentHeight = item.Height;
                    }
                }
            }
            else
            {
                foreach (Control item in panelQuestionContent.Controls)
                {
                    if (item is AutoHeightRichTextBox && item.TabIndex == tableIndex)
                    {
                        currentHeight = item.Height;
                    }
                }
            }
            checkboxsType.Height = currentHeight;
            checkboxsType.MinimumSize = new Size(0, 24);
            // The name joins the two numbers as text, e.g. index 2 with startPos 3 gives "rdo23";
            // rows are found by TabIndex, not by this name.
            checkboxsType.Name = "rdo" + index + startPos;
            checkboxsType.Text = nameCheckBox;
            checkboxsType.Dock = DockStyle.Top;
            checkboxsType.Width = 250;
            checkboxsType.TabIndex = tableIndex;
            // Setting Parent adds the control, and BringToFront then docks it below the earlier
            // rows.
            checkboxsType.Parent = control;
            checkboxsType.BringToFront();
        }

        /// <summary>
        /// True when the zero-based choice index is in the stored CorrectAnswers; a null list
        /// counts as no answers.
        /// </summary>
        private bool boxChecked(int answer)
        {
            List<int> listAnswerCurrent = ((MultipleChoiceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex]).CorrectAnswers;
            if (listAnswerCurrent == null)
            {
                return false;
            }
            if (listAnswerCurrent.Contains(answer))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Click handler on a row's delete icon, whose TabIndex is the choice index. After a Yes,
        /// the row's five controls are removed by TabIndex, the remaining rows are renumbered, and
        /// the delete callback returns the answer text to show.
        /// </summary>
        private void clickDeleteButton(object sender, EventArgs e)
        {
            int index = ((PictureBox)sender).TabIndex;
            string message = "Are you sure you want to delete this choice: Option " + Utils.convertNumberToTextName(index + 1) + " ?";
            string title = "Confirm Delete Choice";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(message, title, buttons);
            if (result == DialogResult.Yes)
            {
                foreach (Control item in panelQuestionContent.Controls)
                {
                    if (item is AutoHeightRichTextBox && item.TabIndex == index)
                    {
                        panelQuestionContent.Controls.Remove(item);
                    }
                }
                foreach (Control item in panelCheckBox.Controls)
                {
                    if (item is CheckBox || item is RadioButton)
                    {
                        if (item.TabIndex == index)
                        {
                            panelCheckBox.Controls.Remove(item);
                        }
                    }
                }
                foreach (Control item in panelDelete.Controls)
                {
                    if (item is PictureBox && item.TabIndex == index)
                    {
                        panelDelete.Controls.Remove(item);
                    }
                }
                foreach (Control item in panelPreviewCheck.Controls)
                {
                    if (item is CheckBox || item is RadioButton)
                    {
                        if (item.TabIndex == index)
                        {
                            panelPreviewCheck.Controls.Remove(item);
                        }
                    }
                }
                foreach (Control item in panelPreviewQuestion.Controls)
                {
                    if (item is Panel && item.TabIndex == index)
                    {
                        panelPreviewQuestion.Controls.Remove(item);
                    }
                }
                // Renumbering closes the gap, e.g. deleting index 1 from rows 0 to 3 gives the
                // remaining rows indexes 0, 1 and 2 and renames their selection controls.
                reIndexAllPanelWhenDelete();
                string answerChange = DeleteChoiceDelegateCallBack(index);
                lbAnswer.Text = "Answer: " + answerChange;
            }
        }

        /// <summary>
        /// Adds one row after the last one. Its index is the stored NumberOfChoices, so successive
        /// clicks only get distinct indexes if the stored count rises between them, and its text is
        /// read from the stored choices when one exists at that index.
        /// </summary>
        private void clickAddButton(object sender, EventArgs e)
        {
            int numberOfChoice = ((MultipleChoiceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex]).NumberOfChoices + 1;
            // A stored count of 26 gives 27 here and is refused; the lower check only trips on a
            // negative stored count.
            if (numberOfChoice > 26 || numberOfChoice < 1)
            {
                MessageBox.Show("Max choice is 26!", Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                deleteButtonAddChoice();
                int typeAnswer = ChoiceType == "SingleSelect" ? 0 : 1;
                createAutoHeightRichTextBox(numberOfChoice - 1, panelQuestionContent, 0, false);
                createSelectType(typeAnswer, numberOfChoice - 1, panelCheckBox, 0, true);
                createLabel(numberOfChoice - 1, panelPreviewQuestion, false, 0);
                createSelectType(typeAnswer, numberOfChoice - 1, panelPreviewCheck, 0, false, true);
                createButtonAddChoice();
                AddChoiceDelegateCallBack();
            }
        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            ((PictureBox)sender).Cursor = Cursors.Hand;
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).Cursor = Cursors.Default;
        }

        private void btnAdd_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).Cursor = Cursors.Hand;
        }

        private void btnAdd_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).Cursor = Cursors.Default;
        }

        /// <summary>
        /// Click handler for an edit radio button: shows only the clicked choice as the answer,
        /// then passes the button to frmMain.
        /// </summary>
        private void clickRadioChanged(object sender, EventArgs e)
        {
            string currAnswer = Utils.convertNumberToTextName(((RadioButton)sender).TabIndex + 1);

            if (((RadioButton)sender).Checked)
            {
                lbAnswer.Text = "Answer: " + currAnswer;
            }
            CheckedChangeCallback((RadioButton)sender);
        }

        /// <summary>
        /// Click handler for an edit check box; the answer label is updated here and the check box
        /// is passed to frmMain.
        /// </summary>
        private void clickCheckedChanged(object sender, EventArgs e)
        {
            int index = ((CheckBox)sender).TabIndex;
            List<int> listAnswerCurrent = ((MultipleChoiceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex]).CorrectAnswers;
            // Drops the 8-character "Answer: " prefix that every answer label text in this form
            // starts with.
            string currAnswer = lbAnswer.Text.Remove(0, 8);
            string currname = Utils.convertNumberToTextName(((CheckBox)sender).TabIndex + 1);
            if (((CheckBox)sender).Checked)
            {
                if (currAnswer == null || currAnswer.Contains(currname) == false)
                {
                    string temp = currAnswer + currname;
                    // The characters of the joined text are sorted so the names stay in order
                    // after the new one is appended.
                    temp = new string(temp.OrderBy(c => c).ToArray());
                    lbAnswer.Text = "Answer: " + temp;
                }
            }
            else
            {
                // Unchecking removes the index from the stored CorrectAnswers list itself and
                // rebuilds the label from it; checking does not add to the list here.
                if (listAnswerCurrent.Contains(index))
                {
                    listAnswerCurrent.Remove(index);
                    listAnswerCurrent.Sort();
                    string temp = "";
                    foreach (int i in listAnswerCurrent)
                    {
                        temp += Utils.convertNumberToTextName(i + 1);
                    }
                    lbAnswer.Text = "Answer: " + temp;
                }
            }
            CheckedChangeCallback((CheckBox)sender);
        }

        /// <summary>
        /// Creates the edit text box for choice number + startPos and its delete icon in
        /// panelDelete, both given that index as TabIndex. Stored text is used only when
        /// isChangedNumber is false and number is within Choices; otherwise the box starts empty.
        /// </summary>
        private void createAutoHeightRichTextBox(int number, Control control, int startPos, bool isChangedNumber)
        {
            MultipleChoiceQuestion multiQuestionTemp = (MultipleChoiceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex];
            string temp = (!isChangedNumber && multiQuestionTemp.Choices.Count > 0 && number < multiQuestionTemp.Choices.Count) ? multiQuestionTemp.Choices[number] : "";
            AutoHeightRichTextBox autoSizeTextBox = new AutoHeightRichTextBox();
            autoSizeTextBox.Name = "txtAnswer-" + number;
            autoSizeTextBox.TabIndex = number + startPos;
            autoSizeTextBox.Dock = DockStyle.Top;
            autoSizeTextBox.Rtf = temp;
            // An empty box gets a 10-point font in its own family.
            if (temp == "" || temp == string.Empty)
            {
                autoSizeTextBox.Font = new Font(autoSizeTextBox.Font.FontFamily, 10);
            }
            autoSizeTextBox.Multiline = true;
            autoSizeTextBox.Parent = control;
            autoSizeTextBox.EnableAutoDragDrop = true;
            autoSizeTextBox.MinimumSize = new Size(0, 24);
            // These handlers keep the row's other controls in step: text changes reach the
            // preview, size changes resize the selection control and icon, and focus and selection
            // are reported to frmMain.
            autoSizeTextBox.TextChanged += new EventHandler(getOutPutText);
            autoSizeTextBox.Leave += new EventHandler(leaveControl);
            autoSizeTextBox.Enter += new EventHandler(enterControl);
            autoSizeTextBox.SelectionChanged += new EventHandler(selectionChange);
            autoSizeTextBox.SizeChanged += new EventHandler(sizeChange);
            autoSizeTextBox.BringToFront();

            PictureBox picDelete = new PictureBox();
            picDelete.Image = Properties.Resources.iconDel16;
            picDelete.Click += new EventHandler(clickDeleteButton);
            picDelete.MouseEnter += new EventHandler(pictureBox1_MouseEnter);
            picDelete.MouseLeave += new EventHandler(pictureBox1_MouseLeave);
            picDelete.AutoSize = false;
            picDelete.Height = autoSizeTextBox.Height;
            picDelete.MinimumSize = new Size(0, 24);
            picDelete.BorderStyle = BorderStyle.None;
            picDelete.Dock = DockStyle.Top;
            picDelete.Width = 16;
            picDelete.TabIndex = number + startPos;
            // Top padding is half the box height less 8, e.g. 24 gives 4, the same rule
            // updateChoiceList_AutoUpdate applies.
            picDelete.Padding = new Padding(5, (autoSizeTextBox.Height / 2) - 8, 0, 0);

            picDelete.Parent = panelDelete;
            picDelete.BringToFront();
        }

        /// <summary>
        /// Gives the row controls in every panel consecutive TabIndex values after a delete and
        /// renames the selection controls to match. Each panel's collection runs from the newest
        /// row at index 0 to the oldest, so counting down from the count gives index 0 the highest
        /// number.
        /// </summary>
        private void reIndexAllPanelWhenDelete()
        {
            // panelQuestionContent also holds the Add Choice panel, which is skipped, so the count
            // starts one lower; e.g. 3 boxes plus that panel are numbered 2, 1 and 0.
            int localCount = panelQuestionContent.Controls.Count - 1;
            foreach (Control item in panelQuestionContent.Controls)
            {
                if (item is AutoHeightRichTextBox)
                {
                    localCount -= 1;
                    item.TabIndex = localCount;
                }
            }

            // The other panels hold only row controls, so their count is used as it is.
            localCount = panelCheckBox.Controls.Count;
            foreach (Control item in panelCheckBox.Controls)
            {
                if (item is CheckBox || item is RadioButton)
                {
                    localCount -= 1;
                    item.TabIndex = localCount;
                    item.Text = Utils.convertNumberToTextName(item.TabIndex + 1);
                }
            }
            localCount = panelDelete.Controls.Count;
            foreach (Control item in panelDelete.Controls)
            {
                if (item is PictureBox)
                {
                    localCount -= 1;
                    item.TabIndex = localCount;
                }
            }

            localCount = panelPreviewQuestion.Controls.Count;
            foreach (Control item in panelPreviewQuestion.Controls)
            {
                if (item is Panel)
                {
                    localCount -= 1;
                    item.TabIndex = localCount;
                }
            }

            localCount = panelPreviewCheck.Controls.Count;
            foreach (Control item in panelPreviewCheck.Controls)
            {
                if (item is CheckBox || item is RadioButton)
                {
                    localCount -= 1;
                    item.TabIndex = localCount;
                    item.Text = Utils.convertNumberToTextName(item.TabIndex + 1);
                }
            }
        }

        /// <summary>
        /// When an edit text box changes size, the row's selection control and delete icon take its
        /// height.
        /// </summary>
        private void sizeChange(object sender, EventArgs e)
        {
            foreach (Control item in panelCheckBox.Controls)
            {
                if (item is CheckBox || item is RadioButton)
                {
                    if (item.TabIndex == ((Control)sender).TabIndex)
                    {
                        item.Height = ((Control)sender).Height;
                    }
                }
            }
            foreach (Control item in panelDelete.Controls)
            {
                if (item is PictureBox && item.TabIndex == ((Control)sender).TabIndex)
                {
                    item.Height = ((Control)sender).Height;
                }
            }
        }

        /// <summary>
        /// Creates the preview text box for a choice inside its own auto-sizing panel in the given
        /// control; the panel carries the TabIndex used for pairing, and the text is chosen by the
        /// same rule as in createAutoHeightRichTextBox.
        /// </summary>
        private void createLabel(int number, Control control, bool isChangedNumber, int startPos)
        {
            MultipleChoiceQuestion multiQuestionTemp = (MultipleChoiceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex];
            string temp = (!isChangedNumber && multiQuestionTemp.Choices.Count > 0 && number < multiQuestionTemp.Choices.Count) ? multiQuestionTemp.Choices[number] : "";
            AutoHeightRichTextBox autoSizeTextBox = new AutoHeightRichTextBox();
            // Editable at creation; tabControl1_SelectedIndexChanged makes it read-only whenever
            // the preview tab is shown.
            autoSizeTextBox.ReadOnly = false;
            autoSizeTextBox.Name = "txtAnswer-" + number;
            autoSizeTextBox.TabIndex = number + startPos;
            autoSizeTextBox.Rtf = temp;
            autoSizeTextBox.Multiline = true;
            autoSizeTextBox.BorderStyle = BorderStyle.None;
            autoSizeTextBox.Location = new Point(0, 7);
            autoSizeTextBox.MinimumSize = new Size(500, 0);

            Panel panelLabel = new Panel();
            autoSizeTextBox.Parent = panelLabel;
            panelLabel.TabIndex = number + startPos;
            panelLabel.Dock = DockStyle.Top;
            panelLabel.AutoSize = true;
            panelLabel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelLabel.Parent = control;
            panelLabel.BringToFront();
        }

        #endregion
        private void lbDescription_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles the answer display on the preview tab by the button's text. Showing disables the
        /// preview controls and colors each choice green when its name appears in the answer label
        /// and red otherwise; hiding resets the colors and enables them again.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            List<int> tempCons = new List<int>();
            if (button2.Text == "Show Answer")
            {
                panel1.Visible = true;
                button2.Text = "Hide Answer";
                // The answer names come from the label minus its 8-character "Answer: " prefix, so
                // the colors follow the label rather than the model.
                string temp = lbAnswer.Text.Remove(0, 8);
                foreach (var item in panelPreviewCheck.Controls)
                {
                    Control items = ((Control)item);
                    items.Enabled = false;
                    // A substring test: a control counts as correct when its name appears anywhere
                    // in the joined names.
                    if (temp.Contains(items.Text))
                    {
                        items.ForeColor = Color.Green;
                        tempCons.Add(items.TabIndex);
                    }
                    else
                    {
                        items.ForeColor = Color.Red;
                    }
                }
                // Preview panels are colored by the TabIndex values collected above.
                foreach (Control item in panelPreviewQuestion.Controls)
                {
                    if (item is Panel && tempCons.Contains(item.TabIndex))
                    {
                        foreach (var items in item.Controls)
                        {
                            ((AutoHeightRichTextBox)items).ForeColor = Color.Green;
                        }
                    }
                    else
                    {
                        foreach (var items in item.Controls)
                        {
                            ((AutoHeightRichTextBox)items).ForeColor = Color.Red;
                        }
                    }
                }
            }
            else
            {
                resetPreviewColor();
                foreach (Control item in panelPreviewCheck.Controls)
                {
                    item.Enabled = true;
                }
            }
        }

        private void tabControl1_TabIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Going back to the edit tab hides the answer and resets the preview colors.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            if (tabControl1.SelectedIndex == 0)
            {
                resetPreviewColor();
            }
        }

        /// <summary>
        /// Hides the answer panel, sets the button back to "Show Answer" and paints every preview
        /// control and text black; Enabled is left unchanged.
        /// </summary>
        private void resetPreviewColor()
        {
            panel1.Visible = false;
            button2.Text = "Show Answer";
            foreach (var item in panelPreviewCheck.Controls)
            {
                Control items = ((Control)item);
                items.ForeColor = Color.Black;
            }
            foreach (Control item in panelPreviewQuestion.Controls)
            {
                foreach (var items in item.Controls)
                {
                    ((AutoHeightRichTextBox)items).ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Replaces the I-beam cursor the designer gives the explanation box.
        /// </summary>
        private void rtbDescription_MouseHover(object sender, EventArgs e)
        {
            ((AutoHeightRichTextBox)sender).Cursor = Cursors.Default;
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void rtbQuestion_SelectionChanged(object sender, EventArgs e)
        {
            SelectionChangedDelegateCallBack(rtbQuestion);
        }

        private void rtbDescription_SelectionChanged(object sender, EventArgs e)
        {
            SelectionChangedDelegateCallBack(rtbDescription);
        }

        /// <summary>
        /// Preview boxes are read-only on the preview tab and editable on the edit tab. Preview
        /// selection controls are enabled on every tab switch; they carry no click handler, so
        /// ticking them changes nothing stored.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool readOnlyValue = true;
            if (tabControl1.SelectedIndex == 0)
            {
                readOnlyValue = false;
            }
            foreach (Control item in panelPreviewQuestion.Controls)
            {
                foreach (var items in item.Controls)
                {
                    ((AutoHeightRichTextBox)items).ReadOnly = readOnlyValue;
                }
            }
            foreach (Control item in panelPreviewCheck.Controls)
            {
                item.Enabled = true;
            }
            lbDescription.ReadOnly = readOnlyValue;
            lbQuestionContent.ReadOnly = readOnlyValue;
        }

        private void rtbDescription_SizeChanged(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            Utils.OpenCalculatorApp();
        }

        private void panelChoice_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Searches for text in one part of the question and returns the match's start in that box,
        /// or -1 when there is none or type is unknown. With option None it searches forward from
        /// startPos to the end; any other option searches the range from 0 up to startPos with that
        /// option. On a match the box gets focus; for "choice" the box is picked by TabIndex equal
        /// to questionIndex.
        /// </summary>
        public int find(string text, int startPos, RichTextBoxFinds option, string type, int questionIndex)
        {
            int index = -1;
            if (option == RichTextBoxFinds.None)
            {
                switch (type)
                {
                    case "question":
                        index = rtbQuestion.Find(text, startPos, RichTextBoxFinds.None);
                        if (index != -1)
                        {
                            rtbQuestion.Focus();
                            FocusOnControlCallback(true, rtbQuestion, "QuestionContent");
                        }
                        break;
                    case "choice":
                        foreach (Control questionContent in panelQuestionContent.Controls)
                        {
                            if (questionContent.TabIndex == questionIndex && questionContent is AutoHeightRichTextBox)
                            {
                                index = ((AutoHeightRichTextBox)questionContent).Find(text, startPos, RichTextBoxFinds.None);
                                if (index != -1)
                                {
                                    questionContent.Focus();
                                    FocusOnControlCallback(true, (AutoHeightRichTextBox)questionContent, "QuestionChoice");
                                }
                            }
                        }
                        break;
                    case "explain":
                        index = rtbDescription.Find(text, startPos, RichTextBoxFinds.None);
                        if (index != -1)
                        {
                            rtbDescription.Focus();
                            FocusOnControlCallback(true, rtbDescription, "QuestionDescript");
                        }
                        break;
                    default:
                        break;
                }
            }//else is reverse
            else
            {
                switch (type)
                {
                    case "question":
                        // The end argument limits this search to text before startPos, e.g. with
                        // Reverse and startPos 50 it returns the last match lying within the first
                        // 50 characters.
                        index = rtbQuestion.Find(text, 0, startPos, option);
                        if (index != -1)
                        {
                            rtbQuestion.Focus();
                        }
                        break;
                    case "choice":
                        foreach (Control questionContent in panelQuestionContent.Controls)
                        {
                            if (questionContent.TabIndex == questionIndex && questionContent is AutoHeightRichTextBox)
                            {
                                index = ((AutoHeightRichTextBox)questionContent).Find(text, 0, startPos, option);
                                if (index != -1)
                                {
                                    questionContent.Focus();
                                    FocusOnControlCallback(true, (AutoHeightRichTextBox)questionContent, "QuestionChoice");
                                }
                            }
                        }
                        break;
                    case "explain":
                        index = rtbDescription.Find(text, 0, startPos, option);
                        if (index != -1)
                        {
                            rtbDescription.Focus();
                            FocusOnControlCallback(true, rtbDescription, "QuestionDescript");
                        }
                        break;
                    default:
                        break;
                }
            }
            return index;
        }
    }
}
