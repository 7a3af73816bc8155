/*
 * Drives the main exam editor through reflection. Open builds a two-group exam and binds it to the
 * tree. Select sets the selected node along with the listSelectedNode and currentParent fields
 * that the window's commands read. The tests then call handlers and private methods by name and
 * check the Exam model, the tree, the question list in mainFrm and the editor in f. Question text
 * is kept as RTF, so Rtf and Text convert through a throwaway RichTextBox to compare plain
 * strings. EditGrid imitates a grid edit by first setting the value on the grid's selected object,
 * then raising the change handler, the same order the PropertyGrid itself uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Designer;
using QuateRen_Core.Models;
using Xunit;

namespace QuateRen.Tests
{
    public class EditTests
    {
        #region Fixture

        /// <summary>
        /// Lets GetMethod and GetField reach private handlers and fields as well as public members.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The main window with "Exam A" (a single-select "First" and a multiple-select "Second")
        /// and the case study "Case Study B" (its text and one question). The tree gets its handle,
        /// so selecting a node runs AfterSelect as a click does.
        /// </summary>
        private static MainWindow Open()
        {
            MainWindow main = new MainWindow();
            IntPtr handle = main.Get<TreeView>("treeView1").Handle;
            // The exam is bound only after it is stored in the exam field, so the tree and the
            // tests' ExamOf read the same object.
            Exam exam = new Exam { Title = "Untitled Exam", Sections = new List<string> { "Networking", "Security" } };
            exam.ChildExams.Add(new ChildExam { Name = "Exam A", Questions = new List<BaseQuestion> { Question("First", false), Question("Second", true) } });
            // Type 1 is the value creatNewNode(1) gives a new case study in a later test, so this
            // second group is of that kind. Its Description holds RTF, like the question text.
            exam.ChildExams.Add(new ChildExam { Name = "Case Study B", Type = 1, Description = Rtf("Contoso has two offices."), Questions = new List<BaseQuestion> { Question("Which are cables?", true) } });
            main.Set("exam", exam);
            main.Call("bindExamToView", exam);
            return main;
        }

        private static MultipleChoiceQuestion Question(string text, bool multiple)
        {
            // Complexity starts at 5 so that the grid edits to 3 and 2 in later tests show as a
            // change.
            MultipleChoiceQuestion question = new MultipleChoiceQuestion { Question = Rtf(text), Complexity = 5 };
            question.AnswerType = multiple ? MultipleChoiceQuestion.AnswerTypeEnum.MultipleSelect : MultipleChoiceQuestion.AnswerTypeEnum.SingleSelect;
            return question;
        }

        private static string Rtf(string text)
        {
            // Gives the RTF a RichTextBox produces for plain text, the form the editor stores.
            using (RichTextBox box = new RichTextBox())
            {
                box.Text = text;
                return box.Rtf;
            }
        }

        private static string Text(string rtf)
        {
            using (RichTextBox box = new RichTextBox())
            {
                box.Rtf = rtf;
                // Trailing line breaks are trimmed so a value read back from RTF compares equal to
                // the plain string it was built from.
                return box.Text.TrimEnd('\n');
            }
        }

        private static TreeNode Node(MainWindow main, params int[] path)
        {
            // With no indices this is the root. (0) is the first group, and (0, 1) is that group's
            // second question.
            TreeNode node = main.Get<TreeView>("treeView1").Nodes[0];
            foreach (int index in path)
            {
                node = node.Nodes[index];
            }
            return node;
        }

        private static TreeNode Select(MainWindow main, params int[] path)
        {
            TreeNode node = Node(main, path);
            main.Get<TreeView>("treeView1").SelectedNode = node;
            // Commands such as delete, copyNode and moveNode read these fields, so they are set to
            // match the node. For the root, currentParent is null.
            main.Set("listSelectedNode", new List<TreeNode> { node });
            main.Set("currentParent", node.Parent);
            return node;
        }

        private static Exam ExamOf(MainWindow main)
        {
            return main.Get<Exam>("exam");
        }

        private static MultipleChoiceQuestion QuestionOf(MainWindow main, int group, int index)
        {
            // The cast holds for every question Open creates, since all of them are
            // multiple-choice.
            return (MultipleChoiceQuestion)ExamOf(main).ChildExams[group].Questions[index];
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Members).GetValue(target);
        }

        private static object Invoke(object target, string name, params object[] args)
        {
            try
            {
                // A name that is not found gives a null MethodInfo and a NullReferenceException.
                // An exception thrown inside the method is unwrapped below, so it surfaces as its
                // own type.
                return target.GetType().GetMethod(name, Members).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// A property grid row whose value the user changed.
        /// </summary>
        private sealed class ChangedItem : GridItem
        {
            /// <summary>
            /// Only the descriptor and the new value carry information. The other members return
            /// fixed values, which is enough for PropertyValueChangedEventArgs.
            /// </summary>
            private readonly PropertyDescriptor descriptor;
            private readonly object value;

            public ChangedItem(object component, string name, object value)
            {
                // The descriptor comes from the component instance, so it matches the properties
                // the grid's proxy object exposes. A misspelled name gives null, and Label would
                // then throw.
                descriptor = TypeDescriptor.GetProperties(component)[name];
                this.value = value;
            }

            public override GridItemCollection GridItems { get { return null; } }
            public override GridItemType GridItemType { get { return GridItemType.Property; } }
            public override string Label { get { return descriptor.Name; } }
            public override GridItem Parent { get { return null; } }
            public override PropertyDescriptor PropertyDescriptor { get { return descriptor; } }
            public override object Value { get { return value; } }
            public override bool Select() { return false; }
        }

        private static void EditGrid(MainWindow main, string name, object value)
        {
            // The change goes to the grid's selected object, a proxy, not to the question. The
            // handler is what must carry it into the exam. The old value is passed as null.
            object proxy = main.Get<PropertyGrid>("propertyGrid1").SelectedObject;
            TypeDescriptor.GetProperties(proxy)[name].SetValue(proxy, value);
            main.Call("propertyGrid1_PropertyValueChanged", main.Get<PropertyGrid>("propertyGrid1"), new PropertyValueChangedEventArgs(new ChangedItem(proxy, name, value), null));
        }

        #endregion

        #region Tree and groups

        [Fact]
        public void SelectingNodes_ShowsTheirEditorAndLabel()
        {
            using (MainWindow main = Open())
            {
                // Each selection puts its editor at Controls[0] of the right panel.
                Control panel = main.Get<SplitContainer>("splitContainer1").Panel2;
                Select(main, 0);
                Assert.IsType<frmChildExam>(panel.Controls[0]);
                Assert.Equal("Exam A", main.Get<ToolStripStatusLabel>("labelCurrentNode").Text);
                Select(main, 0, 1);
                Assert.IsType<frmMultipleChoiceQuestion>(panel.Controls[0]);
                // The label counts questions inside the group: the second of two.
                Assert.Equal("Exam A - Question 2/2", main.Get<ToolStripStatusLabel>("labelCurrentNode").Text);
                Select(main, 0);
                Select(main, 1, 0);
                // The question editor comes back after the group's list, not the list left behind.
                Assert.IsType<frmMultipleChoiceQuestion>(panel.Controls[0]);
                // The case study question's own text shows, so the editor was loaded with the new
                // question.
                Assert.Equal("Which are cables?", Field<RichTextBox>(panel.Controls[0], "rtbQuestion").Text.TrimEnd('\n'));
            }
        }

        [Fact]
        public void NewCaseStudy_KeepsItsTextAfterAnotherNodeIsSelected()
        {
            using (MainWindow main = Open())
            {
                // With the root selected, creatNewNode(1) appends a group under it. The name takes
                // the next letter, C, after groups A and B.
                Select(main);
                main.Call("creatNewNode", 1);
                Assert.Equal("Case Study C", Node(main, 2).Text);
                Assert.Equal(1, ExamOf(main).ChildExams[2].Type);
                Select(main, 2);
                // The text is typed into the window's case-study box, not into the model. The
                // selections that follow must carry it into Description.
                main.Get<AutoHeightRichTextBox>("rtbCaseStudy").Text = "Fabrikam has one office.";
                Select(main, 0);
                Select(main, 2);
                Assert.Equal("Fabrikam has one office.", main.Get<AutoHeightRichTextBox>("rtbCaseStudy").Text.TrimEnd('\n'));
                Assert.Equal("Fabrikam has one office.", Text(ExamOf(main).ChildExams[2].Description));
            }
        }

        [Fact]
        public void CopiedGroup_IsPastedAsANewGroupWithTheSameQuestions()
        {
            using (MainWindow main = Open())
            {
                Select(main, 1);
                // Copy and paste run with group 1 selected. The paste appends a third group rather
                // than inserting next to the source.
                main.Call("copyNode");
                main.Call("pasteNode");
                Assert.Equal(3, ExamOf(main).ChildExams.Count);
                Assert.Equal(new[] { "Question 1" }, Node(main, 2).Nodes.Cast<TreeNode>().Select(n => n.Text));
                ChildExam copy = ExamOf(main).ChildExams[2];
                Assert.Equal("Which are cables?", Text(copy.Questions[0].Question));
                // NotSame shows the pasted question is a separate object, so editing the copy
                // cannot change the source group.
                Assert.NotSame(ExamOf(main).ChildExams[1].Questions[0], copy.Questions[0]);
            }
        }

        [Fact]
        public void NewGroupFromTheExamMenu_GoesUnderTheRootWhateverIsSelected()
        {
            using (MainWindow main = Open())
            {
                Select(main, 0, 1);
                // A question is selected here, yet the new group goes under the root, and group 0
                // keeps its two questions.
                main.Call("newExamToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(3, Node(main).Nodes.Count);
                Assert.Equal(2, Node(main, 0).Nodes.Count);
                Assert.Equal("Exam C", ExamOf(main).ChildExams[2].Name);
            }
        }

        [Fact]
        public void DeleteWithTheRootSelected_ChangesNothing()
        {
            using (MainWindow main = Open())
            {
                Select(main);
                // With the root selected, delete leaves both groups in the model and in the tree.
                main.Call("delete");
                Assert.Equal(2, ExamOf(main).ChildExams.Count);
                Assert.Equal(2, Node(main).Nodes.Count);
            }
        }

        [Fact]
        public void RightClickOutsideTheSelection_SelectsTheClickedNode()
        {
            using (MainWindow main = Open())
            {
                Select(main, 1);
                // Group 1 is the current selection. A right-click on group 0, outside it, replaces
                // the whole selection list with that single node.
                main.Call("treeView1_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(Node(main, 0), MouseButtons.Right, 1, 0, 0));
                Assert.Same(Node(main, 0), main.Get<List<TreeNode>>("listSelectedNode").Single());
            }
        }

        #endregion

        #region Questions

        [Fact]
        public void QuestionMovedUp_MovesInTheExamAndStaysSelected()
        {
            using (MainWindow main = Open())
            {
                TreeNode second = Select(main, 0, 1);
                // The second question of group 0 moves up. Afterwards the same TreeNode object is
                // selected and sits at index 0, while the model order is Second, First.
                main.Call("moveNode", second, 0, true);
                Assert.Equal(new[] { "Second", "First" }, ExamOf(main).ChildExams[0].Questions.Select(q => Text(q.Question)));
                Assert.Same(second, main.Get<TreeView>("treeView1").SelectedNode);
                Assert.Equal(0, second.Index);
            }
        }

        [Fact]
        public void QuestionMovedUp_IsRenumbered_SoTheGroupsListNumbersItsRowsInOrder()
        {
            using (MainWindow main = Open())
            {
                main.Call("moveNode", Select(main, 0, 1), 0, true);
                Select(main, 0);
                // Selecting the group rebuilds its list in mainFrm. The rows are numbered by
                // position, not carried over from the old node texts.
                ListView list = Field<ListView>(main.Get<Form>("mainFrm"), "listView1");
                Assert.Equal(new[] { "Question 1", "Question 2" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
            }
        }

        [Fact]
        public void QuestionMovedDownInTheGroupsList_TheListIsRebuiltInTheModelsOrder()
        {
            using (MainWindow main = Open())
            {
                Select(main, 0);
                Form list = main.Get<Form>("mainFrm");
                // The list's handle is created before a row is selected and the menu handler runs.
                IntPtr handle = Field<ListView>(list, "listView1").Handle;
                Field<ListView>(list, "listView1").Items[0].Selected = true;
                Invoke(list, "moveDownStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("Second", Text(QuestionOf(main, 0, 0).Question));
                // mainFrm is read again, so the check holds whether the list form is replaced or
                // refreshed. The model order is Second, First, and the rows still read Question 1,
                // Question 2.
                ListView rows = Field<ListView>(main.Get<Form>("mainFrm"), "listView1");
                Assert.Equal(new[] { "Question 1", "Question 2" }, rows.Items.Cast<ListViewItem>().Select(item => item.Text));
            }
        }

        [Fact]
        public void ExamMenu_OffersMoveToForQuestionsOnly()
        {
            using (MainWindow main = Open())
            {
                Select(main, 0);
                // The enabled state is set when the menu opens, so the opening handler runs after
                // each selection.
                main.Call("examToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
                Assert.False(main.Get<ToolStripMenuItem>("moveToToolStripMenuItem").Enabled);
                Select(main, 0, 1);
                main.Call("examToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
                Assert.True(main.Get<ToolStripMenuItem>("moveToToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void NextAndPreviousItem_WalkTheTreeInOrder()
        {
            using (MainWindow main = Open())
            {
                Select(main, 0);
                // From a group, nextItem goes to the group's first question, and previousItem
                // returns to the group.
                main.Call("nextItem");
                Assert.Same(Node(main, 0, 0), main.Get<TreeView>("treeView1").SelectedNode);
                main.Call("previousItem");
                Assert.Same(Node(main, 0), main.Get<TreeView>("treeView1").SelectedNode);
            }
        }

        [Fact]
        public void NextItemStopsAtTheLastQuestion_PreviousItemReachesAnEmptyGroup()
        {
            using (MainWindow main = Open())
            {
                Select(main, 1, 0);
                // Question 0 of group 1 is the last question in the tree, so nextItem leaves the
                // selection where it is.
                main.Call("nextItem");
                Assert.Same(Node(main, 1, 0), main.Get<TreeView>("treeView1").SelectedNode);
                Select(main);
                main.Call("creatNewNode", 0);
                Select(main);
                main.Call("creatNewNode", 0);
                // Groups 2 and 3 are new and empty. From group 3, previousItem lands on empty
                // group 2, not on the last question of group 1.
                Select(main, 3);
                main.Call("previousItem");
                Assert.Same(Node(main, 2), main.Get<TreeView>("treeView1").SelectedNode);
            }
        }

        [Fact]
        public void QuestionListSortedByItem_OpensTheDoubleClickedRowsQuestion()
        {
            using (MainWindow main = Open())
            {
                Select(main, 0);
                Form list = main.Get<Form>("mainFrm");
                IntPtr handle = Field<ListView>(list, "listView1").Handle;
                // Clicking column 0 reorders the rows. Afterwards row 0 is Question 2, so row
                // position no longer matches question position.
                Invoke(list, "listView1_ColumnClick", null, new ColumnClickEventArgs(0));
                ListViewItem top = Field<ListView>(list, "listView1").Items[0];
                Assert.Equal("Question 2", top.Text);
                // The double-click handler reads currentItem, which the test sets directly. The
                // second question must open through that row, not through row index 0.
                list.GetType().GetField("currentItem", Members).SetValue(list, top);
                Invoke(list, "listView1_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Same(Node(main, 0, 1), main.Get<TreeView>("treeView1").SelectedNode);
            }
        }

        [Fact]
        public void QuestionListSortedBySection_MovesTheSelectedRowsQuestion()
        {
            using (MainWindow main = Open())
            {
                Exam exam = ExamOf(main);
                // Third has no section, First is Networking and Second is Security. The model is
                // bound again so the list sees the new question and the sections.
                exam.ChildExams[0].Questions.Add(Question("Third", false));
                exam.ChildExams[0].Questions[0].Section = "Networking";
                exam.ChildExams[0].Questions[1].Section = "Security";
                main.Call("bindExamToView", exam);
                Select(main, 0);
                Form list = main.Get<Form>("mainFrm");
                ListView rows = Field<ListView>(list, "listView1");
                IntPtr handle = rows.Handle;
                Invoke(list, "listView1_ColumnClick", null, new ColumnClickEventArgs(2));
                // Sorted by the section column, the rows are Third, Question 1, Question 2.
                // Question 1, the first question in the model, is therefore row 1.
                Assert.Equal("Question 1", rows.Items[1].Text);
                rows.Items[1].Selected = true;
                Invoke(list, "itemQuestionStrip1_Opening", null, new CancelEventArgs());
                // Move up is disabled because the chosen question is first in the model, even
                // though its row is not first in the list.
                Assert.False(Field<ToolStripMenuItem>(list, "moveupStripMenuItem").Enabled);
                Invoke(list, "moveDownStripMenuItem_Click", null, EventArgs.Empty);
                // Moving down swaps the question with its next one in the model, not with its next
                // row: First and Second change places, and Third stays last.
                Assert.Equal(new[] { "Second", "First", "Third" }, exam.ChildExams[0].Questions.Select(question => Text(question.Question)));
            }
        }

        [Fact]
        public void MoveToDialog_ListsTheGroupsGivenAndReturnsTheOneChosen()
        {
            using (frmMoveTo dialog = new frmMoveTo())
            {
                // Items are anonymous objects. TEXT is what the combo box shows and INDEX is what
                // nodeIndex returns after OK.
                dialog.items = new List<object> { new { TEXT = "Exam A", INDEX = 0 }, new { TEXT = "Case Study B", INDEX = 1 } };
                // The dialog is shown before its combo box is read and hidden again before it is
                // disposed.
                dialog.Show();
                ComboBox groups = Field<ComboBox>(dialog, "cbGroup");
                Assert.Equal("Case Study B", groups.GetItemText(groups.Items[1]));
                groups.SelectedIndex = 1;
                Invoke(dialog, "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal(1, dialog.nodeIndex);
                dialog.Hide();
            }
        }

        #endregion

        #region Multiple-choice editor and property grid

        [Fact]
        public void MultipleSelectQuestion_KeepsBAndDAfterReselectAndThePreviewShowsThem()
        {
            using (MainWindow main = Open())
            {
                Select(main, 1, 0);
                Form editor = main.Get<Form>("f");
                // TabIndex 1 and 3 pick the B and D boxes. Each box is checked and its handler
                // called, as a user click does.
                foreach (CheckBox box in Field<Panel>(editor, "panelCheckBox").Controls.OfType<CheckBox>().Where(b => b.TabIndex == 1 || b.TabIndex == 3))
                {
                    box.Checked = true;
                    Invoke(editor, "clickCheckedChanged", box, EventArgs.Empty);
                }
                // Answers are stored as zero-based choice indices, with A as 0, so B and D give 1
                // and 3.
                Assert.Equal(new[] { 1, 3 }, QuestionOf(main, 1, 0).CorrectAnswers);
                Select(main, 0, 0);
                // Selecting another question and coming back reloads the editor from the model, so
                // the ticks must come from CorrectAnswers.
                Select(main, 1, 0);
                Assert.Equal(new[] { "B", "D" }, Field<Panel>(editor, "panelCheckBox").Controls.OfType<CheckBox>().Where(b => b.Checked).Select(b => b.Text).OrderBy(t => t));
                // The preview joins the answer letters with no separator and colours the correct
                // choices green.
                Invoke(editor, "button2_Click", null, EventArgs.Empty);
                Assert.Equal("Answer: BD", Field<Label>(editor, "lbAnswer").Text);
                Assert.Equal(new[] { "B", "D" }, Field<Panel>(editor, "panelPreviewCheck").Controls.Cast<Control>().Where(c => c.ForeColor == Color.Green).Select(c => c.Text).OrderBy(t => t));
            }
        }

        [Fact]
        public void DeletedChoice_LeavesTheExamTheGridAndTheAnswersInStep()
        {
            using (MainWindow main = Open())
            {
                Select(main, 1, 0);
                // Answers are B and D out of four choices, A to D. hadSaved is set to true so the
                // delete can be seen to mark the exam as changed.
                QuestionOf(main, 1, 0).CorrectAnswers = new List<int> { 1, 3 };
                main.Set("hadSaved", true);
                // Deleting C (index 2) leaves three choices. Answer 1 (B) stays, and answer 3 (D)
                // moves down to index 2, now lettered C, so the returned letters are BC.
                Assert.Equal("BC", main.Call("deleteChoiceDelegate", 2));
                Assert.False(main.Get<bool>("hadSaved"));
                Assert.Equal(3, QuestionOf(main, 1, 0).Choices.Count);
                Assert.Equal(new[] { 1, 2 }, QuestionOf(main, 1, 0).CorrectAnswers);
                MultipleChoiceQuestion proxy = (MultipleChoiceQuestion)main.Get<PropertyGrid>("propertyGrid1").SelectedObject;
                // The proxy on the grid is refreshed too, and its last letter follows the three
                // remaining choices.
                Assert.Equal("C", proxy.LastChoiceLetter);
            }
        }

        [Fact]
        public void GridEdits_ReachTheQuestionAndItsEditor()
        {
            using (MainWindow main = Open())
            {
                Select(main, 1, 0);
                Form editor = main.Get<Form>("f");
                QuestionOf(main, 1, 0).CorrectAnswers = new List<int> { 1 };
                // The edits run in this order. The switch to SingleSelect comes last and clears
                // the answer {1}, so the answer label ends empty.
                EditGrid(main, "NumberOfChoices", 5);
                EditGrid(main, "Complexity", 3);
                EditGrid(main, "Section", "Security");
                EditGrid(main, "AnswerType", MultipleChoiceQuestion.AnswerTypeEnum.SingleSelect);
                MultipleChoiceQuestion question = QuestionOf(main, 1, 0);
                Assert.Equal(5, question.Choices.Count);
                Assert.Equal("E", question.LastChoiceLetter);
                Assert.Equal(3, question.Complexity);
                Assert.Equal("Security", question.Section);
                Assert.Empty(question.CorrectAnswers);
                Assert.Equal("Answer: ", Field<Label>(editor, "lbAnswer").Text);
                // Five choices in single-select mode show as five radio buttons instead of check
                // boxes.
                Assert.Equal(5, Field<Panel>(editor, "panelCheckBox").Controls.OfType<RadioButton>().Count());
                // A multiple-select question loaded next gets its check boxes back.
                Select(main, 0, 1);
                // The editor object kept from before is the one that now shows the multiple-select
                // question, with its default four choices.
                Assert.Equal(4, Field<Panel>(editor, "panelCheckBox").Controls.OfType<CheckBox>().Count());
            }
        }

        [Fact]
        public void GridComplexity_WithTwoQuestionsSelected_ReachesBoth()
        {
            using (MainWindow main = Open())
            {
                Select(main, 0, 0);
                // The selection list holds both questions of group 0, so one grid edit reaches
                // each of them.
                main.Set("listSelectedNode", new List<TreeNode> { Node(main, 0, 0), Node(main, 0, 1) });
                EditGrid(main, "Complexity", 2);
                Assert.Equal(new[] { 2, 2 }, ExamOf(main).ChildExams[0].Questions.Select(q => q.Complexity));
            }
        }

        #endregion

        #region Text commands

        private static AutoHeightRichTextBox QuestionBox(MainWindow main)
        {
            AutoHeightRichTextBox box = Field<AutoHeightRichTextBox>(main.Get<Form>("f"), "rtbQuestion");
            // Text commands act on lastControl, with rtbTypeName naming what it holds, so both are
            // set to the question box before any command runs.
            main.Set("lastControl", box);
            main.Set("rtbTypeName", "QuestionContent");
            return box;
        }

        [Fact]
        public void BoldOnAWord_IsKeptInTheQuestion()
        {
            using (MainWindow main = Open())
            {
                Select(main, 1, 0);
                // In "Which are cables?", start 6 and length 3 select "are".
                QuestionBox(main).Select(6, 3);
                main.Call("boldStripButton_Click", null, EventArgs.Empty);
                // The command is followed by clickOutControl and a reselect, so the bold must
                // survive being written back to the question and loaded again.
                main.Call("clickOutControl");
                Select(main, 0, 0);
                Select(main, 1, 0);
                AutoHeightRichTextBox box = QuestionBox(main);
                box.Select(6, 3);
                Assert.True(box.SelectionFont.Bold);
                box.Select(0, 5);
                // Characters 0 to 4, "Which", stay regular, so only the selected word was changed.
                Assert.False(box.SelectionFont.Bold);
            }
        }

        [Fact]
        public void BoldWordToMonospaceAndBackToOrdinary_KeepsTheText()
        {
            using (MainWindow main = Open())
            {
                Select(main, 1, 0);
                AutoHeightRichTextBox box = QuestionBox(main);
                ToolStripComboBox fonts = main.Get<ToolStripComboBox>("toolStripComboBox1");
                // Start 10 and length 6 select "cables". The word is made bold, switched to font 1
                // and then back to font 0, and each step reselects it first.
                box.Select(10, 6);
                main.Call("boldStripButton_Click", null, EventArgs.Empty);
                box.Select(10, 6);
                main.Call("toolStripComboBox1_Click", null, EventArgs.Empty);
                fonts.SelectedIndex = 1;
                box.Select(10, 6);
                main.Call("toolStripComboBox1_Click", null, EventArgs.Empty);
                fonts.SelectedIndex = 0;
                Assert.Equal("Which are cables?", box.Text.TrimEnd('\n'));
                // Font changes alter only formatting, so the plain text matches in the box and in
                // the stored RTF.
                Assert.Equal("Which are cables?", Text(QuestionOf(main, 1, 0).Question));
            }
        }

        [Fact]
        public void CutAndUndo_ChangeOnlyTheTextConcerned()
        {
            using (MainWindow main = Open())
            {
                Select(main, 1, 0);
                AutoHeightRichTextBox box = QuestionBox(main);
                box.Select(0, 5);
                main.Call("boldStripButton_Click", null, EventArgs.Empty);
                // The caret goes to the end and text is appended. undo then removes only that
                // append and keeps the earlier bold.
                box.Select(box.TextLength, 0);
                box.SelectedText = " Pick two.";
                main.Call("undo");
                Assert.Equal("Which are cables?", box.Text.TrimEnd('\n'));
                // Start 10 and length 7 select "cables?". Cutting them leaves "Which are " with
                // its trailing space.
                box.Select(10, 7);
                main.Call("cut");
                Assert.Equal("Which are ", box.Text.TrimEnd('\n'));
                box.Select(0, 5);
                Assert.True(box.SelectionFont.Bold);
            }
        }

        [Fact]
        public void AutoHeightRichTextBox_FollowsWrappedTextAndLosesNoLineOnReload()
        {
            using (Form form = new Form())
            using (AutoHeightRichTextBox box = new AutoHeightRichTextBox { Width = 200 })
            {
                form.Controls.Add(box);
                // Creating the handle makes the box lay out text, and its height follows that
                // layout.
                IntPtr handle = box.Handle;
                int sizeChanges = 0;
                box.SizeChanged += (sender, e) => sizeChanges++;
                box.Text = "one";
                int oneLine = box.Height;
                box.Text = string.Join(" ", Enumerable.Repeat("wrapped words", 12));
                // Twelve repeats of "wrapped words" wrap at width 200. The box must grow to about
                // two lines or more, with 10 pixels of slack for borders and spacing.
                Assert.True(box.Height > 2 * oneLine - 10, box.Height + " against " + oneLine);
                Assert.True(sizeChanges > 0);
                // Three round trips through a plain RichTextBox reload the RTF as stored RTF would
                // be. The text must come back without losing a line.
                for (int i = 0; i < 3; i++)
                {
                    string stored;
                    using (RichTextBox copy = new RichTextBox())
                    {
                        copy.Rtf = box.Rtf;
                        stored = copy.Rtf;
                    }
                    box.Rtf = stored;
                }
                Assert.Equal(string.Join(" ", Enumerable.Repeat("wrapped words", 12)), box.Text);
            }
        }

        #endregion
    }
}
